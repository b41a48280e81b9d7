/*
 * Drives the billiards app's bonus features end to end through TestApp. Each test starts the app
 * and stages server replies with Reply. It wires the components a window needs onto Resources
 * prefabs by field name, then advances time with Frames or Seconds and checks labels, the window
 * stack and outgoing messages. Server traffic is faked both ways: Reply feeds a message id and
 * JSON body in, and LastSent reads the id of the newest message recorded by the first social
 * client. Prefab helpers must run before the signal that opens their window. StartWithWeek both
 * supplies the weekly bonus reply and enables the progressive bonus feature, without which the
 * ticket screen signal opens nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.DailyBonus;
using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
using Assets.Scripts.Billiards.Modules.Lobby.BonusWindow;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons;
using Assets.Scripts.Billiards.Modules.Lobby.Commands.Snooker;
using Assets.Scripts.Common.Helpers;
using Gamedesire.SGS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Billiards.Tests.TestApp;
using Object = UnityEngine.Object;

namespace Billiards.Tests
{
    public class BonusTests
    {
        /// <summary>
        /// Ui is given the component types to add to a new child; the returned Text is what the
        /// assertions later read.
        /// </summary>
        private static Text Label(GameObject parent)
        {
            return Ui(parent, typeof(Text), typeof(VocabularyTextSetter)).GetComponent<Text>();
        }

        /// <summary>
        /// Last throws when the first wrapper has sent nothing yet, so read this only after an
        /// action that sends a message.
        /// </summary>
        private static string LastSent
        {
            get { return SocialClientWrapper.Instances[0].SentMessages.Last().MessageId; }
        }

        private static TestApp Start()
        {
            var app = TestApp.Start();
            app.Connect();
            return app;
        }

        /// <summary>
        /// Builds a get_progressive_bonus reply for week 1 with two days: a normal day guaranteeing
        /// 100 coins and a special day with 2 random scratch cards. activeDay picks today, so
        /// Week(0) gives the normal day and Week(1) the special one, as the TodayReward assertions
        /// show.
        /// </summary>
        private static string Week(int activeDay)
        {
            return "{\"active_day\":" + activeDay + ",\"active_week\":1,\"progressive_bonus\":["
                + "{\"bonus_type\":\"normal\",\"rewards\":{\"guaranteed\":[{\"quantity\":100,\"item\":\"coins\"}]}},"
                + "{\"bonus_type\":\"special\",\"rewards\":{\"random\":[{\"quantity\":2,\"item\":\"scratch_cards\"}]}}]}";
        }

        /// <summary>
        /// Adds a BonusWindowController to the loaded asset and fills its fields by name with a
        /// camera, a canvas, labels and currency components, which the window assertions read; call
        /// it before the bonus is triggered.
        /// </summary>
        private static void BonusWindowPrefab()
        {
            var prefab = (GameObject)Resources.Load("Prefabs/Windows/Bonus/SnookerBonusWindow");
            var window = prefab.AddComponent<BonusWindowController>();
            Set(window, "camera", prefab.AddComponent<Camera>());
            prefab.AddComponent<Canvas>().worldCamera = prefab.GetComponent<Camera>();
            Set(window, "animationStartingParent", prefab);
            Set(window, "rosette", Ui(prefab));
            Set(window, "rosetteCanvas", Ui(prefab));
            Set(window, "title", Label(prefab));
            Set(window, "description", Label(prefab));
            Set(window, "award", Ui(prefab, typeof(GetContent), typeof(Image), typeof(Text), typeof(CurrencyValueController)).GetComponent<GetContent>());
            Set(window, "bonusImage", Ui(prefab, typeof(GetContent), typeof(Image), typeof(CurrencyController)).GetComponent<GetContent>());
        }

        /// <summary>
        /// The two ticket objects match the two days in Week; the input and collect controllers are
        /// the ones the collect tests drive.
        /// </summary>
        private static void TicketScreenPrefab()
        {
            var prefab = (GameObject)Resources.Load("Prefabs/DailyBonus/DailyBonusTicketScreen");
            Set(prefab.AddComponent<DailyBonusTicketsList>(), "tickets", new List<GameObject> { Ui(prefab), Ui(prefab) });
            prefab.AddComponent<DailyBonusInputController>();
            Set(prefab.AddComponent<DailyBonusCollectController>(), "camera", Ui(prefab, typeof(Camera)).GetComponent<Camera>());
        }

        /// <summary>
        /// Both the week reply and the feature flag must be in place before the ticket screen
        /// signal is dispatched.
        /// </summary>
        private static TestApp StartWithWeek(int activeDay)
        {
            var app = Start();
            app.Reply("get_progressive_bonus", Week(activeDay));
            app.Get<FeaturesAvailabilityModel>().AvailableFeatures.Add(FeatureType.PROGRESSIVE_BONUS);
            return app;
        }

        [Fact]
        public void CoinBonusButtonCountsDownClaimsAndEmptiesTheBar()
        {
            var app = Start();
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            // With a 100-second delay and 65 seconds left, the bar starts 0.35 full, that is 1 −
            // 65/100, and the label reads 01:05.
            app.Get<BonusConfigModel>().CoinsBonusDelay = 100;
            var gameplay = app.Get<PlayerGamestateModel>().PlayerGameplayModel;
            gameplay.CoinBonusTimeRemaining = 65;
            var canvas = new GameObject("canvas").AddComponent<Canvas>();
            canvas.worldCamera = canvas.gameObject.AddComponent<Camera>();
            var go = Ui(canvas.gameObject, typeof(Button), typeof(Image));
            var text = Label(go);
            var bar = go.GetComponent<Image>();
            var button = go.AddComponent<ClaimBonusCoinsButton>();
            Set(button, "buttonText", text.GetComponent<VocabularyTextSetter>());
            Set(button, "progressBar", bar);
            Set(button, "coinImage", bar);
            BonusAnimationSignalVO coins = null;
            app.Get<GamechipsBonusAnimationSignal>().AddListener(vo => coins = vo);
            app.Frames(1);
            Assert.Equal("01:05", text.text);
            Assert.Equal(0.35f, bar.fillAmount, 3);
            // 65 − 3.5 leaves 61.5 seconds, which the label is expected to show as 01:02, so
            // partial seconds round up.
            app.Seconds(3.5f);
            Assert.Equal("01:02", text.text);

            // Zeroing the remaining time makes the bonus claimable at the next update: the button
            // turns interactable and the label switches to the collect text.
            gameplay.CoinBonusTimeRemaining = 0;
            app.Seconds(1.1f);
            Assert.True(go.GetComponent<Button>().interactable);
            Assert.Equal("COLLECT COINS", text.text);
            // Clicking only sends the request; the bar empties and the coin animation fires after
            // the reply and another 1.1 seconds.
            button.OnClick();
            Assert.Equal("collect_coins_bounus", LastSent);
            app.Reply("collect_coins_bounus", "{}");
            app.Seconds(1.1f);

            Assert.Equal(0f, bar.fillAmount);
            // The animation payload is expected to carry 4 items.
            Assert.Equal(4, coins.bonusItemsCount);
            app.Seconds(1.5f);
            Assert.False(go.GetComponent<Button>().interactable);
            // The 01:38 expectation fits the countdown restarting from the 100-second delay at the
            // reply: 2.6 seconds later 97.4 remain, rounded up as above.
            Assert.Equal("01:38", text.text);
        }

        [Fact]
        public void WarmupBonusWindowShowsThePrizeAndClaimsIt()
        {
            var app = Start();
            BonusWindowPrefab();
            // The label must equal the shared gamechips formatter's output for 1500, so the test
            // follows whatever format that helper produces.
            app.Get<PlayerGamestateModel>().ExtrasModel.FirstMatchPrize = 1500;
            var flights = 0;
            app.Get<GamechipsBonusAnimationSignal>().AddListener(vo => flights++);
            var windows = app.Get<WindowManagerModel>();
            // The bonus_warmup_granted message alone opens the window; one frame lets it fill its
            // labels.
            app.Reply("bonus_warmup_granted", "{}");
            app.Frames(1);
            var window = windows.TopWindowGetComponent<BonusWindowController>();
            Assert.Equal("Warm-up bonus", window.GetComponentInChildren<Text>().text);
            Assert.Equal(GamechipsHelpers.RealGamechipsWithFormat(1500), window.GetComponentInChildren<CurrencyValueController>().GetComponent<Text>().text);

            // Claiming plays five gamechip flights, closes the window and sends
            // collect_warmup_bonus; dispatching ShowWarmupBonusSignal directly then opens the
            // window again.
            window.OnClaimButtonClicked();
            Assert.Equal(5, flights);
            Assert.Equal(0, windows.Count);
            Assert.Equal("collect_warmup_bonus", LastSent);
            app.Get<ShowWarmupBonusSignal>().Dispatch();
            Assert.Equal(1, windows.Count);
        }

        [Fact]
        public void FacebookAwardWindowNeedsAPrizeAndClaimsTheReward()
        {
            var app = Start();
            BonusWindowPrefab();
            var windows = app.Get<WindowManagerModel>();
            // With no migration gold prize configured, the signal opens no window.
            app.Get<ShowFacebookAwardWindowSignal>().Dispatch();
            Assert.Equal(0, windows.Count);

            // Once a 50 gold prize is set, the same signal opens the window showing plain 50, and
            // claiming plays five gold flights and sends reward_mobile_migration.
            app.Get<BonusConfigModel>().MobileMigrationGoldPrize = 50;
            var flights = 0;
            app.Get<GoldBonusAnimationSignal>().AddListener(vo => flights++);
            app.Get<ShowFacebookAwardWindowSignal>().Dispatch();
            app.Frames(1);
            var window = windows.TopWindowGetComponent<BonusWindowController>();
            Assert.Equal("Amazing!", window.GetComponentInChildren<Text>().text);
            Assert.Equal("50", window.GetComponentInChildren<CurrencyValueController>().GetComponent<Text>().text);
            window.OnClaimButtonClicked();

            Assert.Equal(5, flights);
            Assert.Equal("reward_mobile_migration", LastSent);
        }

        /// <summary>
        /// Sets the snooker win count, leaves and re-enters mode select, waits 0.6 seconds and
        /// returns how many windows were requested meanwhile. Each call adds a listener that stays
        /// attached, but each listener counts into its own local, so earlier calls never change the
        /// returned number.
        /// </summary>
        private static int EnterModeSelect(TestApp app, int wins)
        {
            var shown = 0;
            app.Get<ShowWindowSignal>().AddListener(vo => shown++);
            app.Get<PlayerGamestateModel>().GameStatisticsModel[GameTypes.Snooker].GamesWon = wins;
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.GO_BACK);
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.SELECT_GAME);
            app.Seconds(0.6f);
            return shown;
        }

        /// <summary>
        /// The statistics model is replaced before the lobby is entered, so the lobby sees this
        /// starting win count first.
        /// </summary>
        private static TestApp StartInLobby(int wins)
        {
            var app = Start();
            app.Get<PlayerGamestateModel>().GameStatisticsModel[GameTypes.Snooker] = new GameStatisticsModel { GamesWon = wins };
            app.Get<AppStateModel>().FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            return app;
        }

        [Fact]
        public void SnookerCongratulationsShowOnEnteringModeSelectAtAThreshold()
        {
            // From zero wins, reaching 5 shows one window, which is on top as OTHER, and 5 is
            // stored in PlayerPrefs as the last congratulated threshold.
            var app = StartInLobby(0);

            Assert.Equal(1, EnterModeSelect(app, 5));
            Assert.Equal(Window.OTHER, app.Get<WindowManagerModel>().CurrentActiveWindow());
            Assert.Equal(5, PlayerPrefs.GetInt(TryShowingCongratulationsWindowCommand.LAST_SNOOKER_WIN_CONGRATULATION_THRESHOLD));
        }

        [Fact]
        public void CongratulationsCountWinsSinceFirstSeenOncePerThreshold()
        {
            // Starting from 20 wins, the expected counts give a window at 26 and 35 but none at
            // 24, 30 or 90. Each call builds on the state left by the one before, so the order of
            // these calls matters.
            var app = StartInLobby(20);

            Assert.Equal(0, EnterModeSelect(app, 24));
            Assert.Equal(1, EnterModeSelect(app, 26));
            Assert.Equal(0, EnterModeSelect(app, 30));
            Assert.Equal(1, EnterModeSelect(app, 35));
            Assert.Equal(0, EnterModeSelect(app, 90));
        }

        [Fact]
        public void ProgressiveBonusReplyFillsTheWeekAndTheConfigSetsTheInterval()
        {
            // The reply maps bonus_type strings to day types and the scratch_cards item to
            // SCRATCHES. The interval arrives separately, in a load_config reply, and is stored as
            // given, 3600.
            var app = StartWithWeek(1);
            var model = app.Get<DailyBonusModel>();

            Assert.True(model.HasBonusToCollect);
            Assert.Equal(1, model.ActiveDay);
            Assert.Equal(1, model.ActiveWeek);
            Assert.Equal(new[] { DailyBonusDayType.NORMAL, DailyBonusDayType.SPECIAL }, model.DailyBonusDays.Select(d => d.Type));
            var reward = model.TodayReward.Rewards[DailyBonusRewardTypes.RANDOM][0];
            Assert.Equal(2, reward.Quantity);
            Assert.Equal(DailyBonusRewardItemType.SCRATCHES, reward.Item);
            app.Reply("load_config", "{\"progressive_bonus\":{\"bonus_interval_duration\":3600}}");
            Assert.Equal(3600, model.BonusIntervalDuration);
        }

        [Fact]
        public void ErrorRepliesLeaveNothingToCollect()
        {
            // An ERROR status on collect clears the pending bonus without raising the collected
            // signal; a get reply carrying an error field does the same after a valid week was
            // loaded.
            var app = StartWithWeek(0);
            var rewards = 0;
            app.Get<ProgressiveBonusCollectedSignal>().AddListener(r => rewards++);
            app.Reply("collect_progressive_bonus", "{\"status\":\"ERROR\"}");
            Assert.False(app.Get<DailyBonusModel>().HasBonusToCollect);

            app.Reply("get_progressive_bonus", Week(0));
            app.Reply("get_progressive_bonus", "{\"error\":\"expired\"}");
            Assert.False(app.Get<DailyBonusModel>().HasBonusToCollect);
            Assert.Equal(0, rewards);
        }

        [Fact]
        public void SecondReplyReplacesTheWeek()
        {
            // A second reply replaces the days rather than appending: the count stays 2, and today
            // follows the new active day 1, the special day.
            var app = StartWithWeek(0);
            app.Reply("get_progressive_bonus", Week(1));

            Assert.Equal(2, app.Get<DailyBonusModel>().DailyBonusDays.Count);
            Assert.Equal(DailyBonusDayType.SPECIAL, app.Get<DailyBonusModel>().TodayReward.Type);
        }

        [Fact]
        public void TicketScreenShowsWhenTheFeatureIsAvailable()
        {
            // Without the progressive bonus feature nothing opens; with it the screen opens as an
            // OTHER window and the model records that it was shown.
            var app = Start();
            var windows = app.Get<WindowManagerModel>();
            app.Get<ShowDailyBonusTicketScreenSignal>().Dispatch();
            Assert.Equal(0, windows.Count);

            app.Get<FeaturesAvailabilityModel>().AvailableFeatures.Add(FeatureType.PROGRESSIVE_BONUS);
            app.Get<ShowDailyBonusTicketScreenSignal>().Dispatch();
            Assert.Equal(Window.OTHER, windows.CurrentActiveWindow());
            Assert.True(app.Get<DailyBonusModel>().WindowAlreadyShown);
        }

        [Fact]
        public void TicketScreenIsShownOnceUntilItCloses()
        {
            // Two dispatches before the frame still give one window, whose title shows week 2 for
            // active_week 1. After it closes, a new dispatch opens it again, counted without
            // waiting a frame.
            var app = StartWithWeek(0);
            var prefab = (GameObject)Resources.Load("Prefabs/DailyBonus/DailyBonusTicketScreen");
            var screen = prefab.AddComponent<DailyBonusTicketScreenController>();
            Set(screen, "camera", prefab.AddComponent<Camera>());
            Set(screen, "title", Label(prefab));
            Set(screen, "description", Label(prefab));
            var windows = app.Get<WindowManagerModel>();
            var show = app.Get<ShowDailyBonusTicketScreenSignal>();
            show.Dispatch();
            show.Dispatch();
            app.Frames(1);
            Assert.Equal(1, windows.Count);
            Assert.Equal("DAILY BONUS: WEEK 2", windows.TopWindowGetComponent<DailyBonusTicketScreenController>().GetComponentInChildren<Text>().text);

            app.Get<CloseTopWindowSignal>().Dispatch();
            app.Frames(1);
            show.Dispatch();
            Assert.Equal(1, windows.Count);
        }

        [Fact]
        public void CollectingANormalDayPlaysTheRewardAndClosesTheScreen()
        {
            // First pass: the request goes out, awarded_bonuses becomes the signal payload, the
            // normal reward animation fires once by 0.6 seconds, and the screen is gone 5 seconds
            // later.
            var app = StartWithWeek(0);
            TicketScreenPrefab();
            app.Get<ShowDailyBonusTicketScreenSignal>().Dispatch();
            app.Frames(1);
            List<IDailyBonusReward> rewards = null;
            var played = 0;
            app.Get<ProgressiveBonusCollectedSignal>().AddListener(r => rewards = r);
            app.Get<PlayNormalDailyBonusRewardSignal>().AddListener(() => played++);

            app.Get<BeginCollectDailyBonusSignal>().Dispatch();
            Assert.Equal("collect_progressive_bonus", LastSent);
            app.Reply("collect_progressive_bonus", "{\"status\":\"OK\",\"awarded_bonuses\":[{\"item\":\"coins\",\"quantity\":100}]}");
            Assert.Equal(DailyBonusRewardItemType.COINS, rewards.Single().Item);
            Assert.Equal(100, rewards.Single().Quantity);
            app.Seconds(0.6f);
            Assert.Equal(1, played);
            app.Seconds(5f);
            var windows = app.Get<WindowManagerModel>();
            Assert.Equal(0, windows.Count);

            // The flag is reset so the screen can show again. This pass closes the ticket screen
            // by hand after an empty reward and opens a shop; the shop must still be on top 5
            // seconds later, so the delayed close must not hit it.
            app.Get<DailyBonusModel>().WindowAlreadyShown = false;
            app.Get<ShowDailyBonusTicketScreenSignal>().Dispatch();
            app.Frames(1);
            app.Get<BeginCollectDailyBonusSignal>().Dispatch();
            app.Reply("collect_progressive_bonus", "{\"status\":\"OK\",\"awarded_bonuses\":[]}");
            app.Seconds(0.6f);
            app.Get<CloseTopWindowSignal>().Dispatch();
            app.Get<ShowWindowSignal>().Dispatch(new WindowContentVO(new GameObject("shop"), false, Window.SHOP, false));
            app.Seconds(5f);
            Assert.Equal(Window.SHOP, windows.CurrentActiveWindow());
        }

        [Fact]
        public void CollectingASpecialDayOpensTheSuitcaseScreen()
        {
            // On a special day, beginning collection sends nothing and within 0.4 seconds opens
            // the suitcase screen above the ticket screen; that window's name starts with its
            // prefab path.
            var app = StartWithWeek(1);
            TicketScreenPrefab();
            app.Get<ShowDailyBonusTicketScreenSignal>().Dispatch();
            app.Frames(1);
            var sent = app.Sgs.SentMessages.Count;

            app.Get<BeginCollectDailyBonusSignal>().Dispatch();
            app.Seconds(0.4f);

            var windows = app.Get<WindowManagerModel>();
            Assert.Equal(2, windows.Count);
            Assert.StartsWith("Prefabs/DailyBonus/DailyBonusSuitcaseScreen", windows.TopWindowGetComponent<Transform>().name);
            Assert.Equal(sent, app.Sgs.SentMessages.Count);
        }

        [Fact]
        public void SuitcaseClickCollectsShowsEachRewardAndClosesAllWindows()
        {
            // Both reward fields take the same Reward asset, so every shown reward has a
            // SuitcaseRewardController whose Text the assertions read.
            var app = StartWithWeek(1);
            var reward = Resources.Load<GameObject>("Prefabs/DailyBonus/Reward");
            var shown = Set(reward.AddComponent<RectTransform>().gameObject.AddComponent<SuitcaseRewardController>(), "label", Ui(reward, typeof(Text)).GetComponent<Text>());
            Set(shown, "glow", reward.AddComponent<CanvasGroup>());
            var prefab = (GameObject)Resources.Load("Prefabs/DailyBonus/DailyBonusSuitcaseScreen");
            var suitcase = Ui(prefab, typeof(Image), typeof(Button), typeof(SuitcaseController)).GetComponent<SuitcaseController>();
            Set(suitcase, "opened", Ui(prefab, typeof(Image)).GetComponent<Image>());
            Set(suitcase, "particleEffect", Ui(prefab));
            Set(suitcase, "GamechipsReward", reward);
            Set(suitcase, "ScratchcardsReward", reward);
            Set(suitcase, "StashPoint", Ui(prefab, typeof(RectTransform)).GetComponent<RectTransform>());
            var windows = app.Get<WindowManagerModel>();
            app.Get<ShowDailyBonusSuitcaseScreenSignal>().Dispatch();
            app.Frames(1);

            // Clicking the suitcase sends the collect request. One frame after the reply, only the
            // first reward is out, labelled x1,000, and the suitcase button is disabled.
            windows.TopWindowGetComponent<Transform>().GetComponentInChildren<SuitcaseController>().OnClick();
            Assert.Equal("collect_progressive_bonus", LastSent);
            app.Reply("collect_progressive_bonus", "{\"status\":\"OK\",\"awarded_bonuses\":[{\"item\":\"coins\",\"quantity\":100},{\"item\":\"scratch_cards\",\"quantity\":2}]}");
            app.Frames(1);
            Assert.Equal(new[] { "x1,000" }, Object.FindObjectsOfType<SuitcaseRewardController>().Select(r => r.GetComponentInChildren<Text>().text));
            Assert.False(windows.TopWindowGetComponent<Transform>().GetComponentInChildren<Button>().enabled);
            // After 2.3 more seconds the scratch card reward, x2, is among those shown, and after
            // 4 more the window stack is empty.
            app.Seconds(2.3f);
            Assert.Contains("x2", Object.FindObjectsOfType<SuitcaseRewardController>().Select(r => r.GetComponentInChildren<Text>().text));
            app.Seconds(4f);
            Assert.Equal(0, windows.Count);
        }
    }
}
