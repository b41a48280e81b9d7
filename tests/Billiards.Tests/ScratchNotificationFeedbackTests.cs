/*
 * Tests the scratch-card window, the shop buttons and counters, local device notifications and the
 * feedback mail, each on a TestApp started fresh. Helpers build UI in code. Labelled injects a
 * Text into a component's label, ScratchWindowPrefab adds components and values to prefabs
 * returned by Resources.Load, and PauseWithNextBonusAt sets up the daily-bonus model and pauses
 * the app so notifications get scheduled. The tests drive the app by clicking components,
 * dispatching signals and advancing frames or seconds. They then assert on sent server messages,
 * the window manager state, the notification Manager singleton or Application.LastOpenedURL.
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
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
using Assets.Scripts.Billiards.Modules.DeviceNotifications;
using Assets.Scripts.Billiards.Modules.FeedbackWindow;
using Assets.Scripts.Billiards.Modules.Scratch;
using Assets.Scripts.Billiards.Modules.Shop;
using Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;
using UTNotifications;
using Xunit;
using static Billiards.Tests.TestApp;

namespace Billiards.Tests
{
    public class ScratchNotificationFeedbackTests
    {
        /// <summary>
        /// Creates a child object holding a Text and a T, then stores that Text in T's "label"
        /// field through Set, which returns the component it was given. Tests read the Text
        /// afterwards to see what the component wrote into its label.
        /// </summary>
        private static T Labelled<T>(GameObject parent) where T : Component
        {
            var go = Ui(parent, typeof(Text), typeof(T));
            return Set(go.GetComponent<T>(), "label", go.GetComponent<Text>());
        }

        /// <summary>
        /// Adds the components and field values that the ScratchField and ScratchCardsWindow
        /// prefabs from Resources.Load need, so that a scratch window opened later contains the
        /// given number of spawners. Each field gets a 100x100 mask with an 8x8 sprite, one
        /// completion point at (0.5, 0.5) and a scratching threshold of 0.5.
        /// </summary>
        private static void ScratchWindowPrefab(int fields)
        {
            var field = Resources.Load<GameObject>("Prefabs/Scratch/ScratchField");
            field.AddComponent<RectTransform>();
            var mask = Ui(field, typeof(RectTransform), typeof(Image), typeof(ScratchMaskController));
            mask.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            var foreground = mask.GetComponent<Image>();
            foreground.sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            var controller = Set(mask.GetComponent<ScratchMaskController>(), "Foregorund", foreground);
            Set(controller, "Material", new Material((Shader)null));
            Set(controller, "UpdateMaskMaterial", new Material((Shader)null));
            // With a single completion point, the scratch test expects that scratching one point
            // at (0, -50) leaves the field unscratched.
            Set(controller, "ScratchCompletionPoints", new List<Vector2> { new Vector2(0.5f, 0.5f) });
            Set(controller, "scratchingValueThreshold", 0.5f);
            Ui(field, typeof(Image), typeof(ScratchHiddenImage), typeof(ScratchRewardHighlighter));
            var window = Resources.Load<GameObject>("Prefabs/Scratch/ScratchCardsWindow");
            window.AddComponent<RectTransform>();
            window.AddComponent<GridLayoutGroup>();
            // Four icons, indexed 0 to 3. The build test checks that each hidden image shows
            // RewardIcons[SymbolNumber].
            window.AddComponent<Scratch>().RewardIcons = Enumerable.Range(0, 4).Select(i => Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero)).ToList();
            // Each spawner gets the field prefab, so the window ends up with one scratch field per
            // spawner.
            for (int i = 0; i < fields; i++)
                Ui(window, typeof(RectTransform), typeof(PoolSpawnerNew)).GetComponent<PoolSpawnerNew>().PrefabToInstantiate = field;
        }

        /// <summary>
        /// Clicking the Test component one frame after start leaves the shop as the current window.
        /// The last server message must be get_scratch_card carrying the model's version, so
        /// Version = 3 gives {"version":3}.
        /// </summary>
        [Fact]
        public void OpeningTheScratchWindowRequestsACard()
        {
            var app = TestApp.Start();
            app.Get<ScratchModel>().Version = 3;
            var test = new GameObject("test").AddComponent<global::Test>();
            app.Frames(1);
            test.OnClick();

            Assert.Equal(Window.SHOP, app.Get<WindowManagerModel>().CurrentActiveWindow());
            var sent = app.Sgs.SentMessages.Last();
            Assert.Equal("get_scratch_card", sent.MessageId);
            Assert.Equal("{\"version\":3}", sent.Data);
        }

        /// <summary>
        /// The setup has four spawned fields, rewards 1 to 4, current reward 1 and two cards in the
        /// inventory. The built card must show symbol 1 on three of its four highlighters, and
        /// every hidden image must use the icon that its symbol number indexes.
        /// </summary>
        [Fact]
        public void ACardIsBuiltFromTheRewardAutoscratchedAndReplacedByTheNext()
        {
            var app = TestApp.Start();
            ScratchWindowPrefab(4);
            var model = app.Get<ScratchModel>();
            model.Rewards.AddRange(Enumerable.Range(1, 4).Select(q => new ScratchReward(q)));
            app.Get<PlayerGamestateModel>().PlayerInventoryModel.ScratchCards.Value = 2;
            model.CurrentReward.Value = 1;
            var test = new GameObject("test").AddComponent<global::Test>();
            app.Frames(1);
            test.OnClick();
            var window = app.Get<WindowManagerModel>().TopWindowGetComponent<Scratch>();
            // The buttons are created after the window is open, and two frames pass before their
            // labels are read ("Scratch" here, "Next" after the award).
            var buttons = new GameObject("buttons");
            var scratchButton = Labelled<ScratchButton>(buttons);
            var next = Labelled<NextScratchButton>(buttons);
            app.Frames(2);

            var highlighters = window.GetComponentsInChildren<ScratchRewardHighlighter>();
            Assert.Equal(3, highlighters.Count(h => h.SymbolNumber == 1));
            Assert.All(window.GetComponentsInChildren<ScratchHiddenImage>(), h => Assert.Same(window.RewardIcons[h.GetComponent<ScratchRewardHighlighter>().SymbolNumber], h.GetComponent<Image>().sprite));
            Assert.Equal("Scratch", scratchButton.GetComponent<Text>().text);
            var field = window.GetComponentInChildren<ScratchMaskController>();
            // A single point scratched and 0.6 s of simulated time must not mark the field as
            // scratched. The listener is attached only after this, so the count below covers only
            // the button's effect.
            field.UpdateMaskInPoint(new Vector2(0, -50));
            app.Seconds(0.6f);
            Assert.False(field.IsScratched.Value);
            var scratched = 0;
            app.Get<ScratchcardScratchedSignal>().AddListener(() => scratched++);
            // The scratch button finishes the card. After 0.6 s the scratched signal has fired
            // exactly once and the model records that scratching began.
            scratchButton.OnClick();
            app.Seconds(0.6f);
            Assert.Equal(1, scratched);
            Assert.True(model.BegunScratching);

            // The model is marked as awarded before the awarded signal is dispatched, and the next
            // button then shows "Next". Clicking it and calling Reset must leave every mask in the
            // window unscratched.
            model.ScratchAwarded = true;
            app.Get<ScratchcardAwardedSignal>().Dispatch(new ScratchcardAwardedSignalVO(1, 1));
            Assert.Equal("Next", next.GetComponent<Text>().text);
            next.OnClick();
            model.Reset();
            Assert.All(window.GetComponentsInChildren<ScratchMaskController>(), m => Assert.False(m.IsScratched.Value));
        }

        /// <summary>
        /// Both the "BUY" button and the counter's plus button dispatch ShowShopSignal, so it is
        /// shown twice and the shop state ends as SCRATCHES. The count signals (3 and 7) must reach
        /// their Text labels once 0.6 s have passed.
        /// </summary>
        [Fact]
        public void BuyMoreOpensTheScratchShopAndCountersFollowTheSignals()
        {
            var app = TestApp.Start();
            var ui = new GameObject("ui");
            var buy = Labelled<GoToShopScratchButton>(ui);
            var counter = Ui(ui, typeof(ScratchCounterController)).GetComponent<ScratchCounterController>();
            var count = Ui(ui, typeof(Text), typeof(CounterValueChanger));
            // The counter's ScratchCounterText field gets the GameObject that holds the Text and
            // the CounterValueChanger, not the Text itself.
            Set(counter, "ScratchCounterText", count);
            var powerUps = Ui(ui, typeof(Text), typeof(CounterValueChanger), typeof(PowerUpsShopBarItemsCounter));
            var shown = 0;
            app.Get<ShowShopSignal>().AddListener(() => shown++);
            app.Frames(1);

            Assert.Equal("BUY", buy.GetComponent<Text>().text);
            buy.OnClick();
            counter.OnPlusButtonClicked();
            Assert.Equal(2, shown);
            Assert.Equal(ShopType.SCRATCHES, app.Get<ShopStateModel>().ShopState);
            app.Get<ScratchCardsCountChangedSignal>().Dispatch(3);
            app.Get<PowerUpsCountChangedSignal>().Dispatch(7);
            app.Seconds(0.6f);
            Assert.Equal("3", count.GetComponent<Text>().text);
            Assert.Equal("7", powerUps.GetComponent<Text>().text);
        }

        /// <summary>
        /// Returns the "notification_id" entry of a notification's user data. It is the key used to
        /// pick single notifications and to build the dictionary of scheduled ones.
        /// </summary>
        private static string Id(Manager.Notification n)
        {
            return n.UserData["notification_id"];
        }

        /// <summary>
        /// Enables the progressive bonus and sets a 24-hour interval with the last award one day
        /// before next, so the next bonus falls due at next. For example, next = tomorrow 13:00
        /// gives a last award of today 13:00. The unpause runs before the pause, so the in-focus
        /// path runs first and the pause then schedules the notifications.
        /// </summary>
        private static TestApp PauseWithNextBonusAt(DateTime next, bool tutorialFinished = false)
        {
            var app = TestApp.Start();
            app.Get<FeaturesAvailabilityModel>().AvailableFeatures.Add(FeatureType.PROGRESSIVE_BONUS);
            if (tutorialFinished)
                app.Get<AppTutorialModel>().FinishTutorial();
            var bonus = app.Get<DailyBonusModel>();
            bonus.BonusIntervalDuration = 24 * 3600;
            bonus.LastProgressiveBonusAwardedTimestamp = DateTimeUtil.ToUnixTimestamp(next.AddDays(-1));
            FrameLoop.SendApplicationPause(false);
            FrameLoop.SendApplicationPause(true);
            return app;
        }

        /// <summary>
        /// An unpause after scheduling must initialise the Manager, empty its scheduled list and
        /// leave 14 entries in its cancelled list.
        /// </summary>
        [Fact]
        public void BackInFocusInitialisesTheServiceAndCancelsAll()
        {
            var app = PauseWithNextBonusAt(DateTime.Today.AddDays(1).AddHours(13));
            Assert.NotEmpty(Manager.Instance.Scheduled);
            FrameLoop.SendApplicationPause(false);

            Assert.True(Manager.Instance.Initialized);
            Assert.Empty(Manager.Instance.Scheduled);
            Assert.Equal(14, Manager.Instance.Cancelled.Count);
        }

        /// <summary>
        /// With the bonus due tomorrow at 13:00 and the tutorial unfinished, exactly these 14 ids
        /// are scheduled. Examples: progressive_bonus_2 falls two days after tomorrow at 13:00, and
        /// reactivator_1 falls six days after tomorrow at 16:00 and repeats every 86400 s.
        /// reminder_1_2_1 falls between 17:30 and 22:00 on day five, and reminder_0_1_0 avoids
        /// 11:00 to 15:00.
        /// </summary>
        [Fact]
        public void OutOfFocusSchedulesLocalisedNotificationsAtTheirTimes()
        {
            var tomorrow = DateTime.Today.AddDays(1);
            var app = PauseWithNextBonusAt(tomorrow.AddHours(13));
            var vocabulary = app.Get<IVocabularyService>();
            var all = Manager.Instance.Scheduled.ToDictionary(Id);

            // Ordinal ordering keeps the comparison with this fixed list independent of the
            // current culture.
            Assert.Equal(new[] { "progressive_bonus_0", "progressive_bonus_1", "progressive_bonus_2", "reactivator_0", "reactivator_1", "reminder_0_1_0", "reminder_0_2_0",
                "reminder_1_0_0", "reminder_1_0_1", "reminder_1_1_0", "reminder_1_1_1", "reminder_1_2_0", "reminder_1_2_1", "tutorial_reminder" }, all.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(tomorrow.AddDays(2).AddHours(13), all["progressive_bonus_2"].TriggerTime);
            Assert.Equal(tomorrow.AddDays(6).AddHours(16), all["reactivator_1"].TriggerTime);
            Assert.Equal(24 * 3600, all["reactivator_1"].IntervalSeconds);
            Assert.InRange(all["reminder_1_2_1"].TriggerTime, tomorrow.AddDays(5).AddHours(17.5), tomorrow.AddDays(5).AddHours(22));
            var reminder = all["reminder_0_1_0"].TriggerTime.TimeOfDay;
            Assert.True(reminder <= TimeSpan.FromHours(11) || reminder >= TimeSpan.FromHours(15));
            // Each title is the vocabulary text for the key stored under "ids". No title or text
            // may still contain a raw "IDS_" key, and every notification uses the same profile.
            Assert.All(all.Values, n => Assert.Equal(vocabulary.GetIDS(n.UserData["ids"]), n.Title));
            Assert.All(all.Values, n => Assert.DoesNotContain("IDS_", n.Title + n.Text));
            Assert.All(all.Values, n => Assert.Equal("default_push_snooker", n.Profile));
        }

        /// <summary>
        /// Trigger times are moved into 10:00 to 22:00. A bonus due tomorrow at 23:00 gives
        /// progressive_bonus_0 the following day at 10:00, and one due at 06:00 is pushed to 10:00
        /// the same day. Single works because the Manager singleton holds only the latest run's
        /// notifications.
        /// </summary>
        [Fact]
        public void NotificationTimesAreMovedIntoDecentHours()
        {
            var tomorrow = DateTime.Today.AddDays(1);
            PauseWithNextBonusAt(tomorrow.AddHours(23));
            Assert.Equal(tomorrow.AddDays(1).AddHours(10), Manager.Instance.Scheduled.Single(n => Id(n) == "progressive_bonus_0").TriggerTime);
            Assert.All(Manager.Instance.Scheduled, n => Assert.InRange(n.TriggerTime.TimeOfDay, TimeSpan.FromHours(10), TimeSpan.FromHours(22)));

            PauseWithNextBonusAt(tomorrow.AddHours(6));
            Assert.Equal(tomorrow.AddHours(10), Manager.Instance.Scheduled.Single(n => Id(n) == "progressive_bonus_0").TriggerTime);

            // now is taken before the third run, so no notification for a bonus due today at 21:00
            // may be scheduled earlier than the moment the run began.
            var now = DateTime.Now;
            PauseWithNextBonusAt(DateTime.Today.AddHours(21));
            Assert.All(Manager.Instance.Scheduled, n => Assert.True(n.TriggerTime >= now));
        }

        /// <summary>
        /// With the tutorial finished, only tutorial_reminder is left out, which gives 13 of the 14
        /// notifications.
        /// </summary>
        [Fact]
        public void TutorialReminderOnlyWhileTheTutorialIsUnfinished()
        {
            PauseWithNextBonusAt(DateTime.Today.AddDays(1).AddHours(13), true);

            Assert.DoesNotContain(Manager.Instance.Scheduled, n => Id(n) == "tutorial_reminder");
            Assert.Equal(13, Manager.Instance.Scheduled.Count);
        }

        /// <summary>
        /// Clicking a scheduled notification dispatches AppOpenedFromNotificationSignal with its id
        /// and its IDS key. For reactivator_1 that key is IDS_REACTIVATOR_NOTIFICATION_TITLE_2.
        /// </summary>
        [Fact]
        public void ClickingANotificationReportsItsIdAndTexts()
        {
            var app = PauseWithNextBonusAt(DateTime.Today.AddDays(1).AddHours(13));
            NotificationData opened = null;
            app.Get<AppOpenedFromNotificationSignal>().AddListener(data => opened = data);

            Manager.Instance.Click(Manager.Instance.Scheduled.Single(n => Id(n) == "reactivator_1"));

            Assert.Equal("reactivator_1", opened.NotificationId);
            Assert.Equal("IDS_REACTIVATOR_NOTIFICATION_TITLE_2", opened.Ids);
        }

        /// <summary>
        /// OpenFeedbackWindowSignal makes the feedback window the active one and fires the opened
        /// signal once. Its send button then opens a mailto URL whose subject is the type in
        /// brackets. The body lists the affiliate placeholder, the app label, the nickname, the ID,
        /// the UID and the operating system, separated by commas, and ends with the prompt text.
        /// </summary>
        [Fact]
        public void FeedbackWindowOpensAndMailsThePlayersDetails()
        {
            var opened = 0;
            var app = TestApp.Start();
            var prefab = Resources.Load<GameObject>("Prefabs/FeedbackWindow/FeedbackWindow");
            // The controller's camera field and the button's feedback type are set on the prefab,
            // so the opened window has them.
            Set(prefab.AddComponent<FeedbackWindowController>(), "camera", prefab.AddComponent<Camera>());
            Set(Ui(prefab, typeof(SendFeedbackButton)).GetComponent<SendFeedbackButton>(), "FeedbackType", FeedbackType.TECHNICAL);
            var social = app.Get<PlayerGamestateModel>().PlayerSocialModel;
            social.Nickname = "Ann Lee";
            social.ID = 42;
            social.UID = "u42";
            app.Get<FeedbackWindowOpenedSignal>().AddListener(() => opened++);
            app.Get<OpenFeedbackWindowSignal>().Dispatch();
            app.Frames(1);
            var windows = app.Get<WindowManagerModel>();
            Assert.Equal(Window.FEEDBACK_WINDOW, windows.CurrentActiveWindow());
            Assert.Equal(1, opened);

            windows.TopWindowGetComponent<Transform>().GetComponentInChildren<SendFeedbackButton>().FeedbackClicked();
            var url = Application.LastOpenedURL;
            // The escaped comma is lower-cased first, so the check holds whether the encoder
            // writes %2C or %2c.
            Assert.StartsWith("mailto:support@studio.example?subject=[TECHNICAL]&body=YOUR_AFFILIATE_ID%2c%20PoolLivePRO-UnityMobile%2c%20Ann%20Lee%2c%20", url.Replace("%2C", "%2c"));
            // Adding 6 skips the "&body=" marker. The unescaped body can then be checked as plain
            // text.
            var body = WWW.UnEscapeURL(url.Substring(url.IndexOf("&body=") + 6));
            Assert.Contains(", 42, u42, " + SystemInfo.operatingSystem + ", ", body);
            Assert.EndsWith("\n\nWrite your message here...", body);
        }

        /// <summary>
        /// Dispatching the FAQ type straight to the mail signal gives an empty subject, with the
        /// body following at once.
        /// </summary>
        [Fact]
        public void FaqFeedbackHasNoSubject()
        {
            var app = TestApp.Start();
            app.Get<SendFeedbackEmailSignal>().Dispatch(FeedbackType.FAQ);

            Assert.StartsWith("mailto:support@studio.example?subject=&body=", Application.LastOpenedURL);
        }
    }
}
