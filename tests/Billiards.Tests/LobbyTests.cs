/*
 * Drives lobby controllers, the reconnect dialogue, the player profile window, the preloader and
 * the asset manager inside a TestApp harness. Each test builds GameObjects by hand and fills their
 * private fields through Set, which returns its target so calls can be chained. It then injects or
 * starts components and advances simulated time with Frames or Seconds before asserting on models,
 * FSM state, signals and socket traffic. Server answers are fed in with Reply. Outgoing messages
 * are read with Sent, counted from an index snapshotted just before the action under test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.Tooltip;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.Lobby;
using Assets.Scripts.Billiards.Modules.Lobby.Animations;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby;
using Assets.Scripts.Billiards.Modules.Lobby.Card;
using Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers;
using Assets.Scripts.Billiards.Modules.Lobby.GameChooseLobby;
using Assets.Scripts.Billiards.Modules.Lobby.GameConfig;
using Assets.Scripts.Billiards.Modules.PlayerProfile;
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers;
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Billiards.Modules.Preloader.Tasks;
using Assets.Scripts.Billiards.Modules.Settings;
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Billiards.Tests.TestApp;
using Object = UnityEngine.Object;

namespace Billiards.Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// Builds an InOutAnimation on a RectTransform placed at horizontal offset x, with its
        /// animated button and canvas group both pointing at its own object; the value of the final
        /// Set is the configured animation.
        /// </summary>
        private static InOutAnimation Slide(float x)
        {
            var go = new GameObject("slide", typeof(RectTransform));
            ((RectTransform)go.transform).anchoredPosition = new Vector2(x, 0);
            var slide = go.AddComponent<InOutAnimation>();
            Set(slide, "button", go.transform);
            return Set(slide, "buttonCanvasGroup", go.AddComponent<CanvasGroup>());
        }

        [Fact]
        public void LobbyChromeFollowsTheAppStateAndTheLoginType()
        {
            var app = TestApp.Start();
            var group = new GameObject("panel").AddComponent<CanvasGroup>();
            Set(group.gameObject.AddComponent<BottomPanelController>(), "canvasGroup", group);
            // The shop sits at x 0 and the invite at x 100, so after the shop is dropped for
            // guests the invite is expected to slide into the freed slot at x 0.
            InOutAnimation shop = Slide(0), invite = Slide(100);
            new GameObject("layout").AddComponent<InOutAnimationLayoutGroup>().AnimationObjects = new List<LoginTypeActiveCondition>
            {
                new LoginTypeActiveCondition { AnimatedObject = shop, DeactivateOnLoginTypes = new List<LoginTypes> { LoginTypes.GUEST } },
                new LoginTypeActiveCondition { AnimatedObject = invite, DeactivateOnLoginTypes = new List<LoginTypes>() },
            };
            // Before the lobby state is entered, 0.6 s of simulated time must leave the bottom
            // panel fully transparent.
            app.Seconds(0.6f);
            Assert.Equal(0f, group.alpha);

            // Entering the lobby and switching to a guest login both happen before time advances,
            // so one 0.6 s step covers the fade-in and the layout change together.
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            app.Get<LoginModel>().LoginType.Value = LoginTypes.GUEST;
            app.Seconds(0.6f);

            Assert.Equal(1f, group.alpha);
            Assert.True(group.interactable);
            Assert.False(shop.gameObject.activeSelf);
            Assert.Equal(Vector2.zero, ((RectTransform)invite.transform).anchoredPosition);
        }

        [Fact]
        public void GameAndModeCardsChangeTheStateAndOnlyThePressedCardReacts()
        {
            var app = TestApp.Start();
            var state = app.Get<AppStateModel>();
            state.FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            var injector = app.Get<IInjector>();
            // Adds a child with Text, VocabularyTextSetter and a players-online updater under a
            // card and returns the updater; both the game card and the mode card are wired with
            // it.
            Func<GameObject, GameModePlayersOnlineUpdater> online = c => Ui(c.transform, typeof(Text), typeof(VocabularyTextSetter), typeof(GameModePlayersOnlineUpdater)).GetComponent<GameModePlayersOnlineUpdater>();
            var card = new GameObject("game", typeof(Button), typeof(OnTouchScalerController), typeof(CardButtonController));
            Set(card.AddComponent<GameTypeContentController>(), "playersOnlineUpdater", online(card));
            var chooseGame = Set(new GameObject("init").AddComponent<ChooseGameInitializer>(), "GameType", GameTypes.Snooker);
            // Injection comes before Initialize so the initializer has its bindings when it wires
            // the card.
            injector.Inject(chooseGame);
            chooseGame.Initialize(card);
            // One frame lets the new components start before the click is simulated.
            app.Frames(1);
            card.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(AppStates.GAME_MODE_SELECT, state.FSM.CurrentState);
            Assert.Equal(GameTypes.Snooker, state.CurrentGame);
            Assert.Same(card, app.Get<OnlyOnePressedButtonModel>().ButtonPressed.Value);
            // The pressed card records itself as the one pressed button and turns inactive, which
            // keeps other cards from reacting.
            Assert.False(card.GetComponent<CardButtonController>().IsActive.Value);

            var mode = new GameObject("mode", typeof(Button), typeof(OnTouchScalerController), typeof(CardButtonController), typeof(Image));
            Set(mode.AddComponent<CardImageController>(), "frontfaceCardImage", mode.GetComponent<Image>());
            var modeView = Set(mode.AddComponent<GameModeController>(), "commingSoonRibbon", new GameObject("ribbon"));
            Set(Set(modeView, "gameModeTitle", Ui(mode.transform, typeof(Text), typeof(VocabularyTextSetter)).GetComponent<VocabularyTextSetter>()), "playersOnlineUpdater", online(mode));
            // A tournament mode card is expected to move the FSM on to cup table selection, not to
            // a plain table choice.
            var chooseMode = Set(new GameObject("init").AddComponent<GameModeInitializer>(), "GameModeType", GameModeType.TOURNAMENT);
            injector.Inject(chooseMode);
            chooseMode.Initialize(mode);
            app.Frames(1);
            mode.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(AppStates.CUP_TABLE_SELECT, state.FSM.CurrentState);
            Assert.Same(mode, app.Get<OnlyOnePressedButtonModel>().ButtonPressed.Value);
        }

        [Fact]
        public void CardLockIsReleasedHalfASecondAfterTheTouchEnds()
        {
            var app = TestApp.Start();
            var card = new GameObject("card").AddComponent<OnlyOnePressedController>();
            app.Frames(1);
            var model = app.Get<OnlyOnePressedButtonModel>();

            // Pointer data is passed as null; only the press and release order matters here.
            card.OnPointerDown(null);
            card.OnPointerUp(null);
            // At 0.4 s after release the lock is still held and by 0.6 s it is gone, which
            // brackets the half-second release delay.
            app.Seconds(0.4f);
            Assert.Same(card.gameObject, model.ButtonPressed.Value);
            app.Seconds(0.2f);

            Assert.Null(model.ButtonPressed.Value);
            Assert.Null(model.ButtonReleased.Value);
        }

        [Fact]
        public void BackButtonDispatchesAndFollowsItsSignals()
        {
            var app = TestApp.Start();
            var back = new GameObject("back").AddComponent<BackButtonController>();
            var pressed = 0;
            app.Get<BackButtonPressedSignal>().AddListener(() => pressed++);
            app.Frames(1);

            // Calling the handler directly must raise BackButtonPressedSignal exactly once.
            back.onBackPressed();
            // A state with interactable false is expected to leave the back button's IsActive
            // false.
            app.Get<SetBackButtonStateSignal>().Dispatch(new ButtonStateVO { interactable = false });
            // The indicate signal starts a movement that is still off its rest position after 1 s
            // and back at the origin by 2.1 s.
            app.Get<IndicateBackButtonSignal>().Dispatch();
            app.Seconds(1f);

            Assert.Equal(1, pressed);
            Assert.False(back.IsActive.Value);
            Assert.NotEqual(Vector3.zero, back.transform.localPosition);
            app.Seconds(1.1f);
            Assert.Equal(Vector3.zero, back.transform.localPosition);
        }

        [Fact]
        public void ScratchCardButtonIsGreyWithoutCardsAndOpensTheWindow()
        {
            var app = TestApp.Start();
            var go = new GameObject("scratch", typeof(Button), typeof(Image));
            var grey = new Material((Shader)null);
            var button = go.AddComponent<ScratchcardsCounterButtonController>();
            Set(Set(Set(button, "counterButton", go.GetComponent<Button>()), "counterButtonImage", go.GetComponent<Image>()), "noScratchesMaterial", grey);
            var opened = 0;
            app.Get<ShowScratchcardsWindowSignal>().AddListener(() => opened++);
            app.Frames(1);
            // With no scratch cards in the inventory at start, the button image takes the grey
            // material.
            Assert.Same(grey, go.GetComponent<Image>().material);

            // The inventory value and the count-changed signal are both set, so the button sees
            // two cards whichever one it reads.
            app.Get<PlayerGamestateModel>().PlayerInventoryModel.ScratchCards.Value = 2;
            app.Get<ScratchCardsCountChangedSignal>().Dispatch(2);
            go.GetComponent<Button>().onClick.Invoke();

            Assert.NotSame(grey, go.GetComponent<Image>().material);
            Assert.Equal(1, opened);
        }

        /// <summary>
        /// Sets up the shared reconnect scene: the own player ID is 1 so opponent 9 differs from
        /// it, Snooker gets a table config under key 3 for the reconnect to pick up, and
        /// autoReconnect decides whether a confirmation window is shown.
        /// </summary>
        private static TestApp StartReconnect(bool autoReconnect)
        {
            var app = TestApp.Start();
            app.Get<PlayerGamestateModel>().PlayerSocialModel.ID = 1;
            app.Get<ConfigModel>().TableConfigs[GameTypes.Snooker] = new GameConfigData { TableConfigs = { [3] = new TableConfigData() } };
            app.Get<SettingsModel>().AutoReconnectEnabled.Value = autoReconnect;
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            return app;
        }

        [Fact]
        public void ReconnectAsksThenConnectsAndFillsTheOpponentFromTheProfileReply()
        {
            var app = StartReconnect(false);
            app.Connect();
            // Registers the modal window, its panels, the BLUE button, the dialogue texts and the
            // tooltip prefabs with just the components the window constructor needs.
            var frame = Prefab("Prefabs/Windows/ModalWindow", typeof(RectTransform), typeof(ModalWindowController));
            Set(frame.GetComponent<ModalWindowController>(), "DialogueWindow", frame.transform);
            Set(app.Get<ModalWindowConstructor>(), "ModalWindowPrefab", frame.transform);
            Set(app.Get<ModalWindowConstructor>(), "ExpandPanelPrefab", Prefab("Prefabs/Windows/ExpandPanel", typeof(RectTransform)).transform);
            Prefab("Prefabs/Windows/AnswerPanel", typeof(AnswerPanelController));
            Prefab(Resources.Load<GameObject>("Prefabs/Windows/Buttons/BLUE"), typeof(Button), typeof(Text), typeof(VocabularyTextSetter));
            foreach (var path in new[] { "TitleDialogueText", "ContentDialogueText" })
                Prefab("Prefabs/Windows/" + path, typeof(Text), typeof(VocabularyTextSetter));
            Prefab(Resources.Load<GameObject>("Prefabs/Tooltip/TooltipText"), typeof(RectTransform), typeof(Text), typeof(VocabularyTextSetter));
            var tip = Prefab(Resources.Load<GameObject>("Prefabs/Tooltip/TooltipView"), typeof(RectTransform), typeof(CanvasGroup), typeof(Image), typeof(TooltipController));
            Set(tip.GetComponent<TooltipController>(), "Background", tip.GetComponent<Image>());

            app.Get<TryReconnectToTableSignal>().Dispatch(new ReconnectToTableVO("loc", 9, GameTypes.Snooker, 3, MatchTypes.Challenge));
            app.Frames(2);
            Assert.Equal(Window.MODAL, app.Get<WindowManagerModel>().CurrentActiveWindow());
            // The confirming button is the single dialogue button without CloseOnClick.
            Object.FindObjectsOfType<ModalDialogWindowButtonController>().Single(b => !b.GetComponent<CloseOnClick>()).Button.onClick.Invoke();
            // Snapshot of the sent count so Sent returns only what the reconnect itself sends.
            var sent = app.Sgs.SentMessages.Count;
            // The reconnect is expected to wait a little over 2 s before it asks for the
            // opponent's profile and connects.
            app.Seconds(2.1f);
            app.Reply("get_player_profile", "{\"user_id\":9,\"nick\":\"Ann\",\"country\":\"pl\",\"games\":{\"snooker\":{\"xp\":120}}}");

            var table = app.Get<TableConnectionModel>();
            Assert.Equal(Window.NONE, app.Get<WindowManagerModel>().CurrentActiveWindow());
            Assert.Equal(AppStates.CONNECTING_TO_TABLE, app.Get<AppStateModel>().FSM.CurrentState);
            // Exactly one request goes out, and it is for the opponent's profile.
            Assert.Equal(new[] { "get_player_profile {\"user_id\":9}" }, Sent(sent));
            Assert.True(table.Reconnect);
            // Opponent ID, location and match type come from the reconnect VO, while nick, country
            // and the snooker xp of 120 come from the profile reply.
            Assert.Equal(new object[] { 9, "loc", "Ann", "pl", 120, MatchTypes.Challenge }, new object[] { table.OpponentUserID, table.Location, table.OpponentNick, table.OpponentCountry, table.OpponentXp, table.MatchType });
            Assert.Same(app.Get<ConfigModel>().TableConfigs[GameTypes.Snooker].TableConfigs[3], table.TableConfig);
        }

        [Fact]
        public void AutoReconnectSkipsTheWindow()
        {
            var app = StartReconnect(true);

            app.Get<TryReconnectToTableSignal>().Dispatch(new ReconnectToTableVO("loc", 9, GameTypes.Snooker, 3, MatchTypes.Regular));
            app.Frames(1);
            Assert.Equal(Window.NONE, app.Get<WindowManagerModel>().CurrentActiveWindow());
            app.Seconds(2.1f);

            Assert.Equal(AppStates.CONNECTING_TO_TABLE, app.Get<AppStateModel>().FSM.CurrentState);
            Assert.True(app.Get<TableConnectionModel>().Reconnect);
        }

        [Fact]
        public void PlayerProfileOpensForTheUserAndTabAndSwipesTheGame()
        {
            var app = TestApp.Start();
            app.Connect();
            app.Get<PlayerGamestateModel>().PlayerSocialModel.ID = 1;
            var prefab = Prefab("Prefabs/PlayerProfile/PlayerProfile");
            var swipeGo = Ui(prefab.transform, typeof(RectTransform));
            // The swipe control gets five image slots but only three sprites, matching the three
            // game types given to the switcher.
            var swipe = Set(swipeGo.AddComponent<SwipeSelectController>(), "images", Enumerable.Range(0, 5).Select(i => Ui(swipeGo.transform, typeof(Image)).GetComponent<Image>()).ToArray());
            Set(Set(Set(swipe, "sprites", new Sprite[3]), "imagesMaterial", new Material((Shader)null)), "content", Ui(swipeGo.transform));
            var switcher = Set(prefab.AddComponent<ProfileGameSwitcher>(), "GameSelectController", swipe);
            switcher.gameTypes = new[] { GameTypes.Billiard8, GameTypes.Billiard8UK, GameTypes.Snooker };
            var tabs = new[] { Ui(prefab.transform, typeof(Toggle)), Ui(prefab.transform, typeof(Toggle)) }.Select(t => t.GetComponent<Toggle>()).ToArray();
            Set(Set(prefab.AddComponent<PlayerProfileModelController>(), "tabs", tabs), "gameSwitcher", switcher);
            Set(Set(prefab.AddComponent<PlayerProfileChangeContent>(), "loading", Ui(prefab.transform)), "content", Ui("body", prefab.transform));
            Ui(prefab.transform, typeof(NotForMyPlayer)).SetActive(false);
            // Running the preloader task creates the profile object and binds it under the name
            // PlayerProfile, where the test fetches it and finds it hidden.
            var task = new CreatePlayerProfilePreloaderTask();
            app.Get<IInjector>().Inject(task);
            task.Start();
            app.Frames(2);
            var profile = app.Context.injectionBinder.GetInstance<GameObject>("PlayerProfile");
            Assert.False(profile.activeSelf);

            var sent = app.Sgs.SentMessages.Count;
            // Opening user 9 on the Achievements tab is expected to select the second toggle and
            // show the not-my-player part. The body stays hidden until the reply arrives.
            app.Get<OpenPlayerProfileSignal>().Dispatch(9, PROFIL_TAB_TYPE.Achievements);
            app.Frames(1);
            Assert.Equal(Window.PLAYER_PROFILE, app.Get<WindowManagerModel>().CurrentActiveWindow());
            // The request for the own profile (ID 1) goes out before the one for user 9.
            Assert.True(profile.GetComponentsInChildren<Toggle>()[1].isOn);
            Assert.True(profile.GetComponentInChildren<NotForMyPlayer>(true).gameObject.activeSelf);
            Assert.False(profile.GetComponent<PlayerProfileModelController>().IsMyProfile);
            Assert.False(profile.transform.Find("body").gameObject.activeSelf);
            Assert.Equal(new[] { "get_player_profile {\"user_id\":1}", "get_player_profile {\"user_id\":9}" }, Sent(sent));

            var profileSwipe = profile.GetComponentInChildren<SwipeSelectController>();
            // A drag from x 300 to x 200, leftward by 100, moves the selection one step, from the
            // first game type Billiard8 to Billiard8UK.
            var pointer = new PointerEventData(null) { position = new Vector2(300, 0) };
            profileSwipe.OnPointerDown(pointer);
            pointer.position = new Vector2(200, 0);
            profileSwipe.OnDrag(pointer);
            profileSwipe.OnPointerUp(pointer);
            // The reply for user 9 makes the content body visible again.
            app.Reply("get_player_profile", "{\"user_id\":9,\"nick\":\"Ann\",\"country\":\"pl\",\"games\":{}}");

            Assert.Equal(GameTypes.Billiard8UK, profile.GetComponent<PlayerProfileModelController>().GameType);
            Assert.True(profile.transform.Find("body").gameObject.activeSelf);
        }

        [Fact]
        public void PreloaderRunsItsTasksShowsProgressAndFinishes()
        {
            var app = TestApp.Start();
            var holder = Prefab("Prefabs/AssetManager/AssetsHolder", typeof(AssetPreloadHolder)).GetComponent<AssetPreloadHolder>();
            // Twelve sound names are loaded, and the asset manager must end with exactly twelve
            // clips.
            holder.Sounds = "ball_hits_ball ball_hits_ramp ball_sunk cue_hits_ball time_ticking players_turn victory defeat power_activate game_start click chat_pop"
                .Split(' ').Select(n => (Object)Resources.Load<AudioClip>("Sounds/" + n)).ToList();
            var loader = new GameObject("loader", typeof(Image), typeof(Text), typeof(VocabularyTextSetter));
            var preloader = Set(loader.AddComponent<AssetPreloader>(), "loaderGameObject", loader);
            Set(Set(preloader, "loadingBar", loader.GetComponent<Image>()), "loadingText", loader.GetComponent<VocabularyTextSetter>());
            var events = new List<string>();
            app.Get<LoadingStartedSignal>().AddListener(() => events.Add("started"));
            app.Get<HidePreloaderImageSignal>().AddListener(() => events.Add("hide " + loader.GetComponent<Text>().text));
            app.Get<LoadingFinishedSignal>().AddListener(() => events.Add("finished"));
            // After two frames the loader text must already end in a 0% progress figure.
            app.Frames(2);
            Assert.EndsWith(" 0%", loader.GetComponent<Text>().text);

            app.Seconds(3f);

            Assert.Equal(3, events.Count);
            Assert.Equal("started", events[0]);
            // When the preloader image is hidden, the loading text must show between 80% and 99%,
            // so hiding happens before the last tasks finish.
            Assert.Matches(" [89][0-9]%$", events[1]);
            Assert.Equal("finished", events[2]);
            // Unity's overloaded equality makes a destroyed object compare equal to null, so this
            // checks that the loader object was destroyed when loading finished.
            Assert.True(loader == null);
            Assert.Equal(12, app.Get<SoundSystem>().AssetManager.AudioClipsDictionary.Count);
            // The profile object created during preloading must exist and still be hidden.
            Assert.False(app.Context.injectionBinder.GetInstance<GameObject>("PlayerProfile").activeSelf);
        }

        [Fact]
        public void TaskSequenceWaitsForTheSequenceBefore()
        {
            var app = TestApp.Start();
            var manager = new AssetsPreloaderTaskManager();
            app.Get<IInjector>().Inject(manager);
            // The number given to AddTask acts as a sequence: the hide task at 2 must wait until
            // both tasks at 0 are done.
            manager.AddTask<HideBackgroundImagePreloaderTask>(2);
            manager.AddTask<CreateLobbyPreloaderTask>(0);
            manager.AddTask<CreateShopPreloaderTask>(0);
            var progressAtHide = -1f;
            var done = 0;
            app.Get<HidePreloaderImageSignal>().AddListener(() => progressAtHide = manager.Progress);
            manager.OnComplete += (s, e) => done++;

            manager.Start();
            // Start alone must not trigger the hide task; it runs only once frames advance.
            Assert.Equal(-1f, progressAtHide);
            app.Frames(5);

            // Two of three tasks are complete when hide runs, so the progress read then is 2/3,
            // about 0.667.
            Assert.Equal(2f / 3f, progressAtHide, 3);
            Assert.Equal(1f, manager.Progress);
            Assert.Equal(1, done);
        }

        [Fact]
        public void AssetsLoadFourAtOnceAndGiveBundlesCuesAndCachedAvatars()
        {
            var app = TestApp.Start();
            var assets = app.Get<BilliardsAssetManager>();
            var loaded = new List<Object>();
            // Five sprite loads against a limit of four: none finish at once, four finish after
            // one frame and the fifth after the next, giving 0, 4, 5.
            for (var i = 0; i < 5; i++)
                assets.LoadAsync<Sprite>("Sprites/S" + i, loaded.Add);
            var counts = new List<int> { loaded.Count };
            app.Frames(1);
            counts.Add(loaded.Count);
            app.Frames(1);
            counts.Add(loaded.Count);
            Assert.Equal(new[] { 0, 4, 5 }, counts);
            // With the limit at one, three distinct paths plus a repeated T1 all call back within
            // three frames, taking the total from 5 to 9.
            assets.MaxSimultaneousLoadings = 1;
            foreach (var path in new[] { "Sprites/T0", "Sprites/T1", "Sprites/T1", "Sprites/T2" })
                assets.LoadAsync<Sprite>(path, loaded.Add);
            app.Frames(3);
            Assert.Equal(9, loaded.Count);

            var card = Resources.Load<Sprite>("Sprites/Card");
            var bundles = app.Get<AssetBundlesRepository>();
            app.Get<ICoroutineRunner>().StartCoroutine(bundles.LoadByURL(Application.streamingAssetsPath + "/AssetBundles/snooker"));
            Object cue = null;
            assets.GetCueSpriteForCueIdAsync("CUE_0", s => cue = s);
            app.Frames(2);
            ((List<AssetBundle>)bundles.GetType().GetField("assetBundles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bundles))[0].Add("card", card);
            Assert.Same(card, assets.GetAsset<Sprite>("card"));
            // CUE_0 is in the loaded snooker bundle and CUE_77 is not; the async cue lookup
            // returns the asset named CUE_0.
            Assert.True(assets.ContainsCueAsset("CUE_0"));
            Assert.False(assets.ContainsCueAsset("CUE_77"));
            Assert.Equal("CUE_0", cue.name);

            // The local listener answers only one request, with a two-byte PNG body.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18431/");
            listener.Start();
            listener.BeginGetContext(r => { var c = listener.EndGetContext(r); c.Response.ContentType = "image/png"; c.Response.Close(new byte[] { 1, 2 }, false); }, null);
            Texture2D first = null, second = null;
            app.Get<ICoroutineRunner>().StartCoroutine(assets.GetAvatar(5, "http://127.0.0.1:18431/a.png", t => first = t));
            app.Frames(3);
            // The second call uses the same user ID 5 but another URL, and must return the cached
            // texture without a request.
            app.Get<ICoroutineRunner>().StartCoroutine(assets.GetAvatar(5, "http://127.0.0.1:18431/b.png", t => second = t));
            app.Frames(1);
            listener.Stop();

            Assert.NotNull(first);
            Assert.Same(first, second);
            // Only one request to the local listener's port must have been made.
            Assert.Equal(1, WWW.Requests.Count(w => w.url.Contains("18431")));
        }
    }
}
