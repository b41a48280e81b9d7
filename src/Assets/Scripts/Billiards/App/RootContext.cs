/*
 * Builds the app's dependency-injection setup on StrangeIoC's MVCSContext. mapBindings maps
 * signals to commands, binds interfaces to concrete services as singletons, binds scene components
 * as values and attaches some signal listeners directly. A reflection pass then binds each
 * remaining unnamed-injected class as a singleton, and Launch creates the main services at once
 * instead of on first use. The reflection pass runs last so that it skips every type an explicit
 * step has already bound.
 */
namespace Assets.Scripts.Billiards.App
{
    using System;
    using System.Linq;
    using System.Reflection;

    using Assets.Scripts.Billiards.App.Analytics.Commands;
    using Assets.Scripts.Billiards.App.Analytics.Event;
    using Assets.Scripts.Billiards.App.Analytics.Service;
    using Assets.Scripts.Billiards.App.Analytics.Signals;
    using Assets.Scripts.Billiards.App.ModalWindowsManager;
    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.App.Models.PlayerModels;
    using Assets.Scripts.Billiards.App.Services;
    using Assets.Scripts.Billiards.App.Services.FindGame;
    using Assets.Scripts.Billiards.App.Services.FriendChallenge;
    using Assets.Scripts.Billiards.App.Services.Item;
    using Assets.Scripts.Billiards.App.Services.LoginService;
    using Assets.Scripts.Billiards.App.Services.Player;
    using Assets.Scripts.Billiards.App.Services.RematchService;
    using Assets.Scripts.Billiards.App.Services.VirtualPayment;
    using Assets.Scripts.Billiards.App.Signals;
    using Assets.Scripts.Billiards.App.WindowManager;
    using Assets.Scripts.Billiards.Modules.DailyBonus.Commands;
    using Assets.Scripts.Billiards.Modules.DeviceNotifications.LocalNotifications;
    using Assets.Scripts.Billiards.Modules.FeedbackWindow;
    using Assets.Scripts.Billiards.Modules.Lobby.Commands;
    using Assets.Scripts.Billiards.Modules.Lobby.Commands.Snooker;
    using Assets.Scripts.Billiards.Modules.PlayerProfile;
    using Assets.Scripts.Billiards.Modules.Tutorial;
    using Assets.Scripts.Common.Helpers;

    using UnityEngine;

    using strange.extensions.command.impl;
    using strange.extensions.context.impl;

    using Object = UnityEngine.Object;

    /// <summary>
    /// Launch runs after the bindings are mapped, so the services it resolves can rely on every
    /// binding made here.
    /// </summary>
    public class RootContext : MVCSContext
    {
        public RootContext(MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// Most objects are only registered here and created when first resolved; the exceptions
        /// are the values built in mapCoreBindings and the signals fetched with GetInstance to
        /// attach listeners.
        /// </summary>
        protected override void mapBindings()
        {
            this.mapCoreBindings();
            this.mapServerBindings();
            this.mapLoginBindings();
            this.mapBonusBindings();
            this.mapNotificationAndFeedbackBindings();
            this.mapLobbyBindings();
            this.mapTableBindings();
            this.mapInjectedSingletons();
        }

        public override void Launch()
        {
            base.Launch();
            // base.Launch runs first, then the service singletons are resolved so they are built
            // at launch.
            this.startServices();
        }

        /// <summary>
        /// Finds every class that some property injects without a name and binds it as a singleton,
        /// unless an earlier step bound it or it counts as a signal payload used by a command.
        /// </summary>
        private void mapInjectedSingletons()
        {
            var types = typeof(RootContext).Assembly.GetTypes();
            // The payload candidates are the types of all instance properties, public or not, on
            // every Command subclass in this assembly.
            var payloads = types.Where(t => typeof(Command).IsAssignableFrom(t))
                .SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .Select(p => p.PropertyType).ToList();
            // Each property in the assembly with an unnamed Inject attribute contributes its type
            // once, after Distinct.
            var injected = types.SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(p => p.GetCustomAttributes(typeof(InjectAttribute), true).Cast<InjectAttribute>().Any(a => a.name == null))
                .Select(p => p.PropertyType).Distinct();
            foreach (var type in injected)
            {
                // Types are skipped when they are interfaces, structs or abstract, string, or
                // UnityEngine.Object-derived, or when they are already bound. A type is also
                // skipped when it appears both as a command property type and as a generic
                // argument of some class's base. If TournamentProgress is a class used by a
                // command property, TournamentProgressSignal's base Signal<TournamentProgress>
                // keeps it unbound.
                if (!type.IsClass || type.IsAbstract || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                    || this.injectionBinder.GetBinding(type) != null || (payloads.Contains(type) && isSignalPayload(types, type)))
                    continue;
                // Each remaining type gets one shared instance. AppStateModel is one such type:
                // AppStateAnimationController injects it without a name and no explicit step binds
                // it.
                this.injectionBinder.Bind(type).ToSingleton();
            }
        }

        private static bool isSignalPayload(Type[] types, Type type)
        {
            // Only each type's direct base is checked; LoginStatusSignal's base
            // Signal<LoginStatuses, string> makes both LoginStatuses and string count as payloads.
            return types.Any(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericArguments().Contains(type));
        }

        private void mapCoreBindings()
        {
            // Focus changes drive local notifications: regaining focus runs the reset command,
            // losing it runs the setup command.
            this.commandBinder.Bind<AppInFocusSignal>().To<ResetLocalNotificationsCommand>();
            this.commandBinder.Bind<AppOutOfFocusSignal>().To<SetupLocalNotificationsCommand>();
            this.commandBinder.Bind<ShowWindowSignal>().To<ShowWindowCommand>();
            this.commandBinder.Bind<CloseTopWindowSignal>().To<CloseTopWindowCommand>();
            this.commandBinder.Bind<CloseWindowSignal>().To<CloseWindowCommand>();
            this.commandBinder.Bind<CloseAllWindowsSignal>().To<CloseAllWindowsCommand>();
            // The CoroutineRunner is added to the context view and bound as a value, so
            // ServerTimeModel and any other injectee share that one component.
            var view = this.contextView;
            this.injectionBinder.Bind<ICoroutineRunner>().ToValue(view.AddComponent<CoroutineRunner>());
            // The vocabulary service is initialized with the device locale before it is bound, so
            // VocabularyTextSetter gets a service that has already loaded a language.
            var vocabulary = new VocabularyService();
            vocabulary.Initialize(Globalization.GetLocale());
            this.injectionBinder.Bind<IVocabularyService>().ToValue(vocabulary);
            // An instance already in the scene is reused; otherwise one is added to the context
            // view, and that single object is bound as a value.
            this.injectionBinder.Bind<SoundSystem>().ToValue(Object.FindObjectOfType<SoundSystem>() ?? view.AddComponent<SoundSystem>());
            this.injectionBinder.Bind<ModalWindowConstructor>().ToValue(
                Object.FindObjectOfType<ModalWindowConstructor>() ?? view.AddComponent<ModalWindowConstructor>());
        }

        private void mapServerBindings()
        {
            // IMessageHandler resolves to one shared Sgs instance; each service interface here
            // likewise maps to a single implementation.
            this.injectionBinder.Bind<IMessageHandler>().To<Sgs>().ToSingleton();
            this.injectionBinder.Bind<IPlayerService>().To<PlayerService>().ToSingleton();
            this.injectionBinder.Bind<IFindGameService>().To<FindGameService>().ToSingleton();
            this.injectionBinder.Bind<IFriendChallengeService>().To<FriendChallengeService>().ToSingleton();
            this.injectionBinder.Bind<IItemService>().To<ItemService>().ToSingleton();
            this.injectionBinder.Bind<IRematchService>().To<RematchService>().ToSingleton();
            this.injectionBinder.Bind<IVirtualPaymentService>().To<VirtualPaymentService>().ToSingleton();
            this.injectionBinder.Bind<BonusService>().ToSingleton();
            // Each games-info message runs ParseGamesInfoCommand.
            this.commandBinder.Bind<OnLoadGamesInfoMessageSignal>().To<ParseGamesInfoCommand>();
        }

        /// <summary>
        /// Each GetInstance forces that singleton to be constructed and injected now, and the
        /// result is dropped because the binder keeps the instance. IMessageHandler,
        /// IRematchService and the other bindings are created on first request instead.
        /// </summary>
        private void startServices()
        {
            this.injectionBinder.GetInstance<IPlayerService>();
            this.injectionBinder.GetInstance<IFindGameService>();
            this.injectionBinder.GetInstance<IFriendChallengeService>();
            this.injectionBinder.GetInstance<IItemService>();
            this.injectionBinder.GetInstance<IVirtualPaymentService>();
            this.injectionBinder.GetInstance<BonusService>();
        }

        private void mapLoginBindings()
        {
            // Guest, Facebook and Google+ login each have one service instance, and each matching
            // request signal below calls Login on it.
            this.injectionBinder.Bind<GuestLoginService>().ToSingleton();
            this.injectionBinder.Bind<FacebookLoginService>().ToSingleton();
            this.injectionBinder.Bind<GooglePlusLoginService>().ToSingleton();
            // Signals bound without a command are still registered, so GetInstance returns a
            // shared instance and the listeners attached here hear dispatches made elsewhere.
            this.commandBinder.Bind<SgsLoginViaGuestRequestedSignal>();
            this.commandBinder.Bind<SgsLoginViaFacebookRequestedSignal>();
            this.commandBinder.Bind<SgsLoginViaGooglePlusRequestedSignal>();
            this.commandBinder.Bind<LoginStatusSignal>();
            this.injectionBinder.GetInstance<SgsLoginViaGuestRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<GuestLoginService>().Login());
            this.injectionBinder.GetInstance<SgsLoginViaFacebookRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<FacebookLoginService>().Login());
            this.injectionBinder.GetInstance<SgsLoginViaGooglePlusRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<GooglePlusLoginService>().Login());
            // Each login status is turned into an analytics event by
            // AnalyticsEvents.PrepareLoginStatus and sent through AnalyticsService; both are
            // resolved at every dispatch, not when the listener is attached.
            this.injectionBinder.GetInstance<LoginStatusSignal>().AddListener(
                (status, type) => this.injectionBinder.GetInstance<AnalyticsService>().SendEvent(
                    this.injectionBinder.GetInstance<AnalyticsEvents>().PrepareLoginStatus(status, type)));
            this.commandBinder.Bind<StartSessionSignal>().To<StartSessionCommand>();
            this.commandBinder.Bind<TournamentProgressSignal>().To<TournamentProgressCommand>();
            // Every ChangeStateSignal dispatch runs these three commands in the order listed.
            this.commandBinder.Bind<ChangeStateSignal>().To<SetMatchTypeCommand>().To<TrainingModeCommand>()
                .To<TryShowingCongratulationsWindowCommand>();
        }

        private void mapBonusBindings()
        {
            // A warmup-bonus request and a server grant both run the same show command.
            this.commandBinder.Bind<ShowWarmupBonusSignal>().To<ShowWarmupBonusCommand>();
            this.commandBinder.Bind<OnWarmupBonusGrantedSignal>().To<ShowWarmupBonusCommand>();
            this.commandBinder.Bind<ShowFacebookAwardWindowSignal>().To<ShowFacebookAwardWindowCommand>();
            this.commandBinder.Bind<OnGetProgressiveBonusSignal>().To<OnGetProgressiveBonusCommand>();
            this.commandBinder.Bind<OnCollectProgressiveBonusSignal>().To<ParseProgressiveBonusCollectedResponse>();
            this.commandBinder.Bind<CollectProgressiveBonusSignal>().To<CollectProgressiveBonusCommand>();
            this.commandBinder.Bind<GameConfigResultSignal>().To<ParseDailyBonusCommand>();
            this.commandBinder.Bind<OnLoadConfigMessageSignal>();
            // Each config reply is wrapped in JSON and re-dispatched as GameConfigResultSignal,
            // which runs ParseDailyBonusCommand.
            this.injectionBinder.GetInstance<OnLoadConfigMessageSignal>().AddListener(
                reply => this.injectionBinder.GetInstance<GameConfigResultSignal>().Dispatch(new JSON(reply)));
            this.commandBinder.Bind<ShowDailyBonusTicketScreenSignal>().To<ShowDailyBonusTicketScreenCommand>();
            this.commandBinder.Bind<ShowDailyBonusSuitcaseScreenSignal>().To<ShowDailyBonusSuitcaseScreenCommand>();
            this.commandBinder.Bind<ClaimBonusCoinsClickedSignal>();
            this.commandBinder.Bind<BonusCoinsClaimResponseSignal>();
            this.commandBinder.Bind<CollectWarmupBonusSignal>();
            this.commandBinder.Bind<CollectFacebookAwardBonusSignal>();
            // Claim and collect signals forward to BonusService, which sends the matching request.
            this.injectionBinder.GetInstance<ClaimBonusCoinsClickedSignal>().AddListener(() => this.injectionBinder.GetInstance<BonusService>().ClaimCoins());
            // On a coin-claim reply the countdown restarts at the configured delay, and the reply
            // payload itself is not read. Setting CoinBonusTimeRemaining also records Time.time,
            // so the getter counts down from now. GamechipsBonusClaimedSignal fires only after
            // that, so its listeners read the new time.
            this.injectionBinder.GetInstance<BonusCoinsClaimResponseSignal>().AddListener(reply =>
            {
                this.injectionBinder.GetInstance<PlayerGamestateModel>().PlayerGameplayModel.CoinBonusTimeRemaining =
                    this.injectionBinder.GetInstance<BonusConfigModel>().CoinsBonusDelay;
                this.injectionBinder.GetInstance<GamechipsBonusClaimedSignal>().Dispatch();
            });
            this.injectionBinder.GetInstance<CollectWarmupBonusSignal>().AddListener(() => this.injectionBinder.GetInstance<BonusService>().ClaimWarmupBonus());
            this.injectionBinder.GetInstance<CollectFacebookAwardBonusSignal>().AddListener(() => this.injectionBinder.GetInstance<BonusService>().ClaimMobileMigrationReward());
        }

        private void mapNotificationAndFeedbackBindings()
        {
            // One local-notification service instance; the two feedback signals open the window
            // and send the email through their commands.
            this.injectionBinder.Bind<ILocalNotificationService>().To<LocalNotificationService>().ToSingleton();
            this.commandBinder.Bind<OpenFeedbackWindowSignal>().To<OpenFeedbackWindowCommand>();
            this.commandBinder.Bind<SendFeedbackEmailSignal>().To<SendFeedbackEmailCommand>();
        }

        private void mapLobbyBindings()
        {
            // Reconnect, profile and lobby signals each run their own command.
            this.commandBinder.Bind<TryReconnectToTableSignal>().To<TryReconnectToTableCommand>();
            this.commandBinder.Bind<ShowReconnectWindowSignal>().To<TryReconnectWindowCommand>();
            this.commandBinder.Bind<ReconnectingToTableSignal>().To<ReconnectingToTableCommand>();
            this.commandBinder.Bind<OpenPlayerProfileSignal>().To<OpenPlayerProfileCommand>();
            this.commandBinder.Bind<OnGetPlayerProfileSignal>();
            this.commandBinder.Bind<LoadedPlayerProfileSignal>();
            // The loaded-profile signal is resolved once and captured, so every profile reply is
            // built into a PlayerProfileModel from JSON and dispatched on that same instance.
            var loadedProfile = this.injectionBinder.GetInstance<LoadedPlayerProfileSignal>();
            this.injectionBinder.GetInstance<OnGetPlayerProfileSignal>().AddListener(
                reply => loadedProfile.Dispatch(new PlayerProfileModel(new JSON(reply))));
        }

        private void mapTableBindings()
        {
            // The table tutorial model is shared as one instance behind its interface.
            this.injectionBinder.Bind<ITableTutorialModel>()
                .To<TableTutorialModel>().ToSingleton();
        }
    }
}
