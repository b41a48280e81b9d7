namespace Assets.Scripts.Billiards.App
{
    using System;
    using System.Linq;
    using System.Reflection;

    using Assets.Scripts.Billiards.App.Signals;

    using UnityEngine;

    using strange.extensions.command.impl;
    using strange.extensions.context.impl;

    public class RootContext : MVCSContext
    {
        public RootContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            this.mapCoreBindings();
            this.mapServerBindings();
            this.mapLoginBindings();
            this.mapBonusBindings();
            this.mapScratchNotificationBindings();
            this.mapLobbyBindings();
            this.mapTableBindings();
            this.mapInjectedSingletons();
        }

        public override void Launch()
        {
            base.Launch();
            this.startServices();
        }

        private void mapInjectedSingletons()
        {
            var types = typeof(RootContext).Assembly.GetTypes();
            var payloads = types.Where(t => typeof(Command).IsAssignableFrom(t))
                .SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .Select(p => p.PropertyType).ToList();
            var injected = types.SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(p => p.GetCustomAttributes(typeof(InjectAttribute), true).Cast<InjectAttribute>().Any(a => a.name == null))
                .Select(p => p.PropertyType).Distinct();
            foreach (var type in injected)
            {
                if (!type.IsClass || type.IsAbstract || type == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(type)
                    || this.injectionBinder.GetBinding(type) != null || (payloads.Contains(type) && isSignalPayload(types, type)))
                    continue;
                this.injectionBinder.Bind(type).ToSingleton();
            }
        }

        private static bool isSignalPayload(Type[] types, Type type)
        {
            return types.Any(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericArguments().Contains(type));
        }

        private void mapCoreBindings()
        {
            this.commandBinder.Bind<AppInFocusSignal>().To<Modules.DeviceNotifications.LocalNotifications.ResetLocalNotificationsCommand>();
            this.commandBinder.Bind<AppOutOfFocusSignal>().To<Modules.DeviceNotifications.LocalNotifications.SetupLocalNotificationsCommand>();
            this.commandBinder.Bind<WindowManager.ShowWindowSignal>().To<WindowManager.ShowWindowCommand>();
            this.commandBinder.Bind<WindowManager.CloseTopWindowSignal>().To<WindowManager.CloseTopWindowCommand>();
            this.commandBinder.Bind<WindowManager.CloseWindowSignal>().To<WindowManager.CloseWindowCommand>();
            this.commandBinder.Bind<CloseAllWindowsSignal>().To<WindowManager.CloseAllWindowsCommand>();
            var view = this.contextView;
            this.injectionBinder.Bind<Assets.Scripts.Common.Helpers.ICoroutineRunner>().ToValue(view.AddComponent<Assets.Scripts.Common.Helpers.CoroutineRunner>());
            var vocabulary = new Services.VocabularyService();
            vocabulary.Initialize(Assets.Scripts.Common.Helpers.Globalization.GetLocale());
            this.injectionBinder.Bind<Services.IVocabularyService>().ToValue(vocabulary);
            this.injectionBinder.Bind<SoundSystem>().ToValue(UnityEngine.Object.FindObjectOfType<SoundSystem>() ?? view.AddComponent<SoundSystem>());
            this.injectionBinder.Bind<ModalWindowsManager.ModalWindowConstructor>().ToValue(
                UnityEngine.Object.FindObjectOfType<ModalWindowsManager.ModalWindowConstructor>() ?? view.AddComponent<ModalWindowsManager.ModalWindowConstructor>());
        }

        private void mapServerBindings()
        {
            this.injectionBinder.Bind<Services.IMessageHandler>().To<Services.Sgs>().ToSingleton();
            this.injectionBinder.Bind<Services.Player.IPlayerService>().To<Services.Player.PlayerService>().ToSingleton();
            this.injectionBinder.Bind<Services.FindGame.IFindGameService>().To<Services.FindGame.FindGameService>().ToSingleton();
            this.injectionBinder.Bind<Services.FriendChallenge.IFriendChallengeService>().To<Services.FriendChallenge.FriendChallengeService>().ToSingleton();
            this.injectionBinder.Bind<Services.Item.IItemService>().To<Services.Item.ItemService>().ToSingleton();
            this.injectionBinder.Bind<Services.RematchService.IRematchService>().To<Services.RematchService.RematchService>().ToSingleton();
            this.injectionBinder.Bind<Services.VirtualPayment.IVirtualPaymentService>().To<Services.VirtualPayment.VirtualPaymentService>().ToSingleton();
            this.injectionBinder.Bind<Services.BonusService>().ToSingleton();
            this.commandBinder.Bind<OnLoadGamesInfoMessageSignal>().To<Modules.Lobby.Commands.ParseGamesInfoCommand>();
        }

        private void startServices()
        {
            this.injectionBinder.GetInstance<Services.Player.IPlayerService>();
            this.injectionBinder.GetInstance<Services.FindGame.IFindGameService>();
            this.injectionBinder.GetInstance<Services.FriendChallenge.IFriendChallengeService>();
            this.injectionBinder.GetInstance<Services.Item.IItemService>();
            this.injectionBinder.GetInstance<Services.VirtualPayment.IVirtualPaymentService>();
            this.injectionBinder.GetInstance<Services.BonusService>();
        }

        private void mapLoginBindings()
        {
            this.injectionBinder.Bind<Services.LoginService.GuestLoginService>().ToSingleton();
            this.injectionBinder.Bind<Services.LoginService.FacebookLoginService>().ToSingleton();
            this.injectionBinder.Bind<Services.LoginService.GooglePlusLoginService>().ToSingleton();
            this.commandBinder.Bind<Services.LoginService.SgsLoginViaGuestRequestedSignal>();
            this.commandBinder.Bind<Services.LoginService.SgsLoginViaFacebookRequestedSignal>();
            this.commandBinder.Bind<Services.LoginService.SgsLoginViaGooglePlusRequestedSignal>();
            this.commandBinder.Bind<Analytics.Signals.LoginStatusSignal>();
            this.injectionBinder.GetInstance<Services.LoginService.SgsLoginViaGuestRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<Services.LoginService.GuestLoginService>().Login());
            this.injectionBinder.GetInstance<Services.LoginService.SgsLoginViaFacebookRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<Services.LoginService.FacebookLoginService>().Login());
            this.injectionBinder.GetInstance<Services.LoginService.SgsLoginViaGooglePlusRequestedSignal>().AddListener(
                () => this.injectionBinder.GetInstance<Services.LoginService.GooglePlusLoginService>().Login());
            this.injectionBinder.GetInstance<Analytics.Signals.LoginStatusSignal>().AddListener(
                (status, type) => this.injectionBinder.GetInstance<Analytics.Service.AnalyticsService>().SendEvent(
                    this.injectionBinder.GetInstance<Analytics.Event.AnalyticsEvents>().PrepareLoginStatus(status, type)));
            this.commandBinder.Bind<Analytics.Signals.StartSessionSignal>().To<Analytics.Commands.StartSessionCommand>();
            this.commandBinder.Bind<Analytics.Signals.TournamentProgressSignal>().To<Analytics.Commands.TournamentProgressCommand>();
            this.commandBinder.Bind<ChangeStateSignal>().To<Modules.Lobby.Commands.SetMatchTypeCommand>().To<Analytics.Commands.TrainingModeCommand>()
                .To<Modules.Lobby.Commands.Snooker.TryShowingCongratulationsWindowCommand>();
        }

        private void mapBonusBindings()
        {
            this.commandBinder.Bind<ShowWarmupBonusSignal>().To<ShowWarmupBonusCommand>();
            this.commandBinder.Bind<OnWarmupBonusGrantedSignal>().To<ShowWarmupBonusCommand>();
            this.commandBinder.Bind<ShowFacebookAwardWindowSignal>().To<Modules.Lobby.Commands.ShowFacebookAwardWindowCommand>();
            this.commandBinder.Bind<OnGetProgressiveBonusSignal>().To<Modules.DailyBonus.Commands.OnGetProgressiveBonusCommand>();
            this.commandBinder.Bind<OnCollectProgressiveBonusSignal>().To<Modules.DailyBonus.Commands.ParseProgressiveBonusCollectedResponse>();
            this.commandBinder.Bind<CollectProgressiveBonusSignal>().To<Modules.DailyBonus.Commands.CollectProgressiveBonusCommand>();
            this.commandBinder.Bind<GameConfigResultSignal>().To<Modules.DailyBonus.Commands.ParseDailyBonusCommand>();
            this.commandBinder.Bind<ShowDailyBonusTicketScreenSignal>().To<Modules.DailyBonus.Commands.ShowDailyBonusTicketScreenCommand>();
            this.commandBinder.Bind<ShowDailyBonusSuitcaseScreenSignal>().To<Modules.DailyBonus.Commands.ShowDailyBonusSuitcaseScreenCommand>();
            this.commandBinder.Bind<ClaimBonusCoinsClickedSignal>();
            this.commandBinder.Bind<BonusCoinsClaimResponseSignal>();
            this.commandBinder.Bind<CollectWarmupBonusSignal>();
            this.commandBinder.Bind<CollectFacebookAwardBonusSignal>();
            this.injectionBinder.GetInstance<ClaimBonusCoinsClickedSignal>().AddListener(() => this.injectionBinder.GetInstance<Services.BonusService>().ClaimCoins());
            this.injectionBinder.GetInstance<BonusCoinsClaimResponseSignal>().AddListener(reply => this.injectionBinder.GetInstance<GamechipsBonusClaimedSignal>().Dispatch());
            this.injectionBinder.GetInstance<CollectWarmupBonusSignal>().AddListener(() => this.injectionBinder.GetInstance<Services.BonusService>().ClaimWarmupBonus());
            this.injectionBinder.GetInstance<CollectFacebookAwardBonusSignal>().AddListener(() => this.injectionBinder.GetInstance<Services.BonusService>().ClaimMobileMigrationReward());
        }

        private void mapScratchNotificationBindings()
        {
            this.injectionBinder.Bind<Modules.DeviceNotifications.LocalNotifications.ILocalNotificationService>().To<Modules.DeviceNotifications.LocalNotifications.LocalNotificationService>().ToSingleton();
            this.commandBinder.Bind<OpenFeedbackWindowSignal>().To<Modules.FeedbackWindow.OpenFeedbackWindowCommand>();
            this.commandBinder.Bind<SendFeedbackEmailSignal>().To<Modules.FeedbackWindow.SendFeedbackEmailCommand>();
        }

        private void mapLobbyBindings()
        {
            this.commandBinder.Bind<TryReconnectToTableSignal>().To<Modules.Lobby.Commands.TryReconnectToTableCommand>();
            this.commandBinder.Bind<ShowReconnectWindowSignal>().To<Modules.Lobby.Commands.TryReconnectWindowCommand>();
            this.commandBinder.Bind<ReconnectingToTableSignal>().To<Modules.Lobby.Commands.ReconnectingToTableCommand>();
            this.commandBinder.Bind<Modules.PlayerProfile.OpenPlayerProfileSignal>().To<Modules.PlayerProfile.OpenPlayerProfileCommand>();
            this.commandBinder.Bind<OnGetPlayerProfileSignal>();
            this.commandBinder.Bind<Modules.PlayerProfile.LoadedPlayerProfileSignal>();
            var loadedProfile = this.injectionBinder.GetInstance<Modules.PlayerProfile.LoadedPlayerProfileSignal>();
            this.injectionBinder.GetInstance<OnGetPlayerProfileSignal>().AddListener(
                reply => loadedProfile.Dispatch(new Modules.PlayerProfile.PlayerProfileModel(new JSON(reply))));
        }

        private void mapTableBindings()
        {
            this.injectionBinder.Bind<Assets.Scripts.Billiards.Modules.Tutorial.ITableTutorialModel>()
                .To<Assets.Scripts.Billiards.Modules.Tutorial.TableTutorialModel>().ToSingleton();
        }
    }
}
