/*
 * Exercises the billiards table screen and tutorial end to end. Each test starts a fresh TestApp,
 * builds the GameObjects it needs by hand, fills their serialized fields through Set, then
 * advances frames or seconds and checks the visible result, the dispatched signals or the sent
 * server messages. The private helpers build UI children, prefabs, labels and a ready notification
 * banner that several tests share. Order matters: fields are set before the first frame runs, and
 * StartAfterPool is called by hand only after a frame has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.Achievements;
using Assets.Scripts.Billiards.Modules.Lobby.StateAnimation;
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers.Achievements;
using Assets.Scripts.Billiards.Modules.Table;
using Assets.Scripts.Billiards.Modules.Table.AchievementNotification;
using Assets.Scripts.Billiards.Modules.Table.Balls;
using Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Nominations;
using Assets.Scripts.Billiards.Modules.Table.Notifications;
using Assets.Scripts.Billiards.Modules.Table.PocketDeclaration;
using Assets.Scripts.Billiards.Modules.Table.Services;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Billiards.Modules.Tutorial;
using Assets.Scripts.Billiards.Modules.Tutorial.Actions;
using Assets.Scripts.Common.Helpers;
using Gamedesire.SGS;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Billiards.Tests.TestApp;

namespace Billiards.Tests
{
    public class TableTutorialTests
    {
        /// <summary>
        /// Creates a named GameObject with a RectTransform, parents it under parent and returns a
        /// new T on it; the name matters because Label and some asserts find children again through
        /// Transform.Find.
        /// </summary>
        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        private static GameObject Prefab()
        {
            // A fresh Guid gives each call its own resource path, so prefabs in one test never
            // share a name; the RectTransform lets UI children be parented under it.
            var prefab = Resources.Load<GameObject>("Tests/" + Guid.NewGuid());
            prefab.AddComponent<RectTransform>();
            return prefab;
        }

        /// <summary>
        /// Adds a Text child, then finds that same child by name and adds a VocabularyTextSetter,
        /// which is returned so it can be assigned to a controller field.
        /// </summary>
        private static VocabularyTextSetter Label(GameObject parent, string name)
        {
            Child<Text>(parent, name);
            return parent.transform.Find(name).gameObject.AddComponent<VocabularyTextSetter>();
        }

        /// <summary>
        /// Builds a notifications controller whose view puts banners inside area, with the simple
        /// prefab carrying a "text" label; area is returned so tests can count banners or read
        /// their Text.
        /// </summary>
        private static Transform Banner(TestApp app, out OnTableNotificationsController controller)
        {
            var view = new GameObject("view").AddComponent<OnTableNotificationsView>();
            var area = new GameObject("area", typeof(RectTransform)).GetComponent<RectTransform>();
            Set(Set(view, "windowArea", area), "gradient", new GameObject("gradient").AddComponent<Image>());
            var simple = Prefab();
            Label(simple, "text");
            controller = new GameObject("notifications").AddComponent<OnTableNotificationsController>();
            Set(Set(controller, "simpleNotificationPrefab", simple), "notificationView", view);
            // The local player ID and the turn owner are both 7, so the local player is to move;
            // tests switch PlayerTurnID to 8 to make it the opponent's turn.
            app.Get<PlayerGamestateModel>().PlayerSocialModel.ID = app.Get<TableModel>().PlayerTurnID = 7;
            // One frame runs before StartAfterPool, after every field is set; the other tests here
            // that call StartAfterPool keep the same order.
            app.Frames(1);
            controller.StartAfterPool();
            return area;
        }

        [Fact]
        public void BallViewFollowsItsModelSinksResetsAndTakesItsRuleSetLook()
        {
            var app = TestApp.Start();
            var ball = Set(new GameObject("ball").AddComponent<BallController>(), "toRotate", new GameObject("mesh"));
            app.Frames(1);
            ball.StartAfterPool();
            var model = new BallModel { Id = 9, X = 0.5, Y = 0.25 };
            ball.Model = model;
            BallController pocketed = null;
            app.Get<BallPocketedSignal>().AddListener(b => pocketed = b);

            // In the Simulation state the view follows the model: X = 1, Y = 0.25 is expected at
            // (1, -0.25), so Y is flipped.
            app.Get<StateInTable>().TableState = TableStates.Simulation;
            model.X = 1;
            app.Frames(1);
            Assert.Equal(new Vector2(1f, -0.25f), (Vector2)ball.transform.localPosition);
            // An eliminated model raises BallPocketedSignal with this ball and moves it to x =
            // 10000, off the table.
            model.IsEliminated = true;
            app.Frames(1);
            Assert.Same(ball, pocketed);
            Assert.Equal(10000f, ball.transform.localPosition.x);
            // Clearing the flag and dispatching ResetSignal brings the ball back to its model
            // position, x = 1.
            model.IsEliminated = false;
            app.Get<ResetSignal>().Dispatch();
            Assert.Equal(1f, ball.transform.localPosition.x);

            // A MeshRenderer with a material is added first, because the asserts read _MainTex
            // from that material after PrepareBall.
            ball.gameObject.AddComponent<MeshRenderer>().material = new Material((Shader)null);
            new Prepare8UKBall().PrepareBall(ball.gameObject, model);
            // For Id 9 the expected texture is DynamicTextures/Balls/snooker/1; for Id 0 it is
            // DynamicTextures/Balls/0.
            Assert.Same(Resources.Load<Texture>("DynamicTextures/Balls/snooker/1"), ball.GetComponent<MeshRenderer>().material.GetTexture("_MainTex"));
            new Prepare8UKBall().PrepareBall(ball.gameObject, new BallModel { Id = 0 });
            Assert.Same(Resources.Load<Texture>("DynamicTextures/Balls/0"), ball.GetComponent<MeshRenderer>().material.GetTexture("_MainTex"));
        }

        [Fact]
        public void BannerShowsYourSideOpponentSideAndFallbackTextsThenHides()
        {
            var app = TestApp.Start();
            var area = Banner(app, out _);
            var table = app.Get<TableModel>();
            Func<string> shown = () => area.GetComponentInChildren<Text>().text;

            // After two seconds the first banner reads "You break", since the local player, ID 7,
            // holds the turn.
            app.Seconds(2);
            Assert.Equal("You break", shown());
            // With turn owner 8 and a new GameMoveId, a B_EVENT_NONE dispatch with -1 shows the
            // opponent's-move text.
            table.PlayerTurnID = 8;
            table.GameMoveId = 1;
            app.Get<NotificationSignal>().Dispatch(NotificationTypes.B_EVENT_NONE, -1, false);
            app.Seconds(1);
            Assert.Equal("Your opponent's move", shown());
            // Each dispatch gets a fresh GameMoveId, because a repeat within one move is dropped,
            // as the next test shows.
            table.GameMoveId = 2;
            app.Get<NotificationSignal>().Dispatch(NotificationTypes.B8_FAULT_OPEN_WHITE_NO_HIT, 1, false);
            app.Seconds(1);
            Assert.Equal("Foul: the cue ball hit no ball", shown());
            // Six more seconds let the banners expire, leaving area with no children.
            app.Seconds(6);
            Assert.Equal(0, area.childCount);
        }

        [Fact]
        public void RepeatedNotificationInTheSameMoveIsDropped()
        {
            var app = TestApp.Start();
            var area = Banner(app, out _);
            var signal = app.Get<NotificationSignal>();

            // Two identical dispatches in move 0 give one banner; after switching to move 1 the
            // same type appears again, so the drop is keyed to the move id.
            signal.Dispatch(NotificationTypes.BS_FAULT_MISS, -1, false);
            signal.Dispatch(NotificationTypes.BS_FAULT_MISS, -1, false);
            Assert.Equal(1, area.childCount);
            app.Get<TableModel>().GameMoveId = 1;
            signal.Dispatch(NotificationTypes.BS_FAULT_MISS, -1, false);
            Assert.Equal(2, area.childCount);
            app.Get<TableModel>().GameMoveId = 2;
            signal.Dispatch(NotificationTypes.BS_FAULT_MISS, -1, false);
            // Twenty seconds are enough for all three banners to go.
            app.Seconds(20);
            Assert.Equal(0, area.childCount);
        }

        [Fact]
        public void PushoutPromptStaysUntilAnsweredAndTheAnswerIsSent()
        {
            var app = TestApp.Start();
            var area = Banner(app, out var controller);
            // The prompt prefab carries a SendAnswerComponent preset to Pushout, and the
            // controller shows it when PushoutSignal fires.
            var prompt = Prefab();
            Set(prompt.AddComponent<SendAnswerComponent>(), "gameLogicAnswers", GameLogicAnswers.Pushout);
            Set(controller, "pushoutPrefab", prompt);
            var answers = new List<GameLogicAnswers>();
            app.Get<AnsweredSignal>().AddListener((a, v) => answers.Add(a));

            app.Get<PushoutSignal>().Dispatch();
            // Two frames let the prompt appear in area before its button is clicked.
            app.Frames(2);
            area.GetComponentInChildren<SendAnswerComponent>().OnClick();
            app.Seconds(1);

            // The click sends exactly one Pushout answer, and a second later the prompt has left
            // area.
            Assert.Equal(new[] { GameLogicAnswers.Pushout }, answers);
            Assert.Equal(0, area.childCount);
        }

        [Fact]
        public void PocketDeclarationLightsTheMarkersAndTellsTheTableServiceThePocket()
        {
            var app = TestApp.Start();
            // The pocket declaration types are looked up by name in the assembly that holds
            // TableService and added through reflection.
            var types = typeof(TableService).Assembly;
            const string ns = "Assets.Scripts.Billiards.Modules.Table.PocketDeclaration.";
            var pocket = new GameObject("pocket");
            Set(pocket.AddComponent(types.GetType(ns + "PocketID")), "Id", 4);
            var marker = Set(pocket.AddComponent(types.GetType(ns + "PocketDeclarationMarker")), "marker", pocket.AddComponent<Pulser>());
            var sprite = pocket.AddComponent<SpriteRenderer>();
            var hit = pocket.AddComponent<HitAreaController>();
            // The controller gets the marker and the hit area; the PocketID component on the same
            // object carries hole 4.
            Set(Set(pocket.AddComponent(types.GetType(ns + "PocketDeclarationController")), "marker", marker), "hitArea", hit);
            app.Frames(1);
            // Every poolable component on the pocket is started by hand after one frame.
            foreach (var poolable in pocket.GetComponents<IPoolableBehaviour>())
                poolable.StartAfterPool();
            var model = app.Get<PocketDeclarationModel>();

            // Opening selection enables the sprite; clicking the hit area then sends a select_hole
            // message whose hole_id is 4.
            model.SelectHole.Value = true;
            Assert.True(sprite.enabled);
            hit.OnMouseDown();
            // Single fails if no select_hole message, or more than one, went out across all client
            // instances.
            var sent = SocialClientWrapper.Instances.SelectMany(c => c.SentMessages).Single(m => m.MessageId == "select_hole");
            Assert.Equal(4, new JSON(sent.Data).GetField("hole_id").n);
            // Closing selection disables the sprite, but a SelectedHoleID of 4, matching this
            // pocket, enables it again.
            model.SelectHole.Value = false;
            Assert.False(sprite.enabled);
            model.SelectedHoleID.Value = 4;
            Assert.True(sprite.enabled);
            // Returning to the pool and starting again must leave the model subscriptions working,
            // which the last assert checks.
            foreach (var poolable in pocket.GetComponents<IPoolableBehaviour>())
            {
                poolable.OnReturnToPool();
                poolable.StartAfterPool();
            }
            model.SelectHole.Value = true;
            Assert.True(sprite.enabled);
        }

        [Fact]
        public void NominatedBallShowsAndSendsTheNomination()
        {
            var app = TestApp.Start();
            var ball = new GameObject("nominated").AddComponent<NominatedBallController>();
            var image = Child<Image>(ball.gameObject, "ball");
            Set(Set(Set(ball, "ballImage", image), "shadow", Child<Image>(ball.gameObject, "shadow")), "number", Child<Text>(ball.gameObject, "number"));
            // With ballId 3, the click is expected to dispatch 2, one less than ballId.
            ball.ballId = 3;
            var nominated = -1;
            app.Get<AfterBallNominationSignal>().AddListener(id => nominated = id);

            // Before Show the ball image is inactive; one second after Show it is active with
            // alpha 1.
            app.Seconds(1);
            Assert.False(image.gameObject.activeSelf);
            ball.Show();
            app.Seconds(1);
            Assert.True(image.gameObject.activeSelf);
            Assert.Equal(1f, image.color.a);
            ball.OnClick();
            Assert.Equal(2, nominated);
        }

        [Fact]
        public void NextBallIndicatorMovesToTheSideWhoseTurnItIs()
        {
            var app = TestApp.Start();
            // The local player, ID 7, is on turn, so the indicator stays at its start position
            // (20, 0).
            app.Get<PlayerGamestateModel>().PlayerSocialModel.ID = app.Get<TableModel>().PlayerTurnID = 7;
            var container = new GameObject("container", typeof(RectTransform)).AddComponent<BallSelectContainer>();
            var indicator = Child<Image>(container.gameObject, "indicator").rectTransform;
            indicator.anchoredPosition = new Vector2(20, 0);
            Set(container, "nextBallIndicator", indicator);

            app.Seconds(1);
            Assert.Equal(new Vector2(20, 0), indicator.anchoredPosition);
            // When the turn passes to 8, the indicator reaches (80, 0) within 1.5 seconds.
            app.Get<TableModel>().PlayerTurnID = 8;
            app.Get<StartTurnSignal>().Dispatch(8);
            app.Seconds(1.5f);
            Assert.Equal(new Vector2(80, 0), indicator.anchoredPosition);
            // After the container is destroyed, a turn change back to 7 must leave the indicator
            // where it was.
            UnityEngine.Object.Destroy(container.gameObject);
            app.Frames(1);
            app.Get<TableModel>().PlayerTurnID = 7;
            app.Get<StartTurnSignal>().Dispatch(7);
            app.Seconds(1.5f);
            Assert.Equal(new Vector2(80, 0), indicator.anchoredPosition);
        }

        [Fact]
        public void AchievementWindowListsPendingAchievementsAndClosesOnOk()
        {
            var app = TestApp.Start();
            // One pending snooker achievement, Id 0 at Level 2, is queued before the window is
            // built, and CurrentGame is set to Snooker.
            app.Get<AppStateModel>().CurrentGame = GameTypes.Snooker;
            var pending = app.Get<PendingAchievementsModel>();
            pending.Add(GameTypes.Snooker, new AchievementModel { Id = 0, Level = 2 });
            var window = new GameObject("window").AddComponent<AchievementNotificationController>();
            var group = Child<HorizontalLayoutGroup>(Child<ScrollRect>(window.gameObject, "scroll").gameObject, "group");
            group.gameObject.AddComponent<ShowScrollElementsAnimator>();
            var item = Prefab();
            var okButton = Child<Button>(window.gameObject, "ok");
            Set(Set(Set(item.AddComponent<AchievementNotifItemController>(), "achievementName", Label(item, "name")), "achievementDesc", Label(item, "desc")), "achievementImage", Child<Image>(item, "image"));
            Set(item.GetComponent<AchievementNotifItemController>(), "rotator", Child<Image>(item, "rotator").gameObject);
            Set(Set(Set(window, "scrollGroup", group), "achievementItemPrefab", item), "okButton", okButton);
            Set(Set(window, "congratulationsText", Label(window.gameObject, "congratulations")), "snookerPlayers", new GameObject("players"));
            // One AchievementSprites entry with two null sprites is given; the asserts check text,
            // not images.
            Set(window, "achievementSprites", new List<AchievementSprites> { new AchievementSprites { sprites = { null, null } } });
            var closed = false;
            app.Get<CloseTopWindowSignal>().AddListener(() => closed = true);

            // After two frames the window lists one item, whose name key for Id 0, Level 2 is
            // IDS_ACHIEVEMENT_0_1_TITLE.
            app.Frames(2);
            Assert.Equal(1, group.transform.childCount);
            Assert.Equal("IDS_ACHIEVEMENT_0_1_TITLE", group.transform.GetChild(0).Find("name").GetComponent<VocabularyTextSetter>().IDS);
            // OK dispatches CloseTopWindowSignal; after that and the destroy, no pending snooker
            // achievements remain.
            okButton.onClick.Invoke();
            Assert.True(closed);
            UnityEngine.Object.Destroy(window.gameObject);
            Assert.Empty(pending.GetPendingAchievements(GameTypes.Snooker, false));
        }

        [Fact]
        public void TutorialRunsFromTheFirstUnfinishedStepRecordsEachStepAndFinishesOnLeaving()
        {
            var app = TestApp.Start();
            // LastTutorialStep 1 is stored before the tutorial state is entered, so the run starts
            // after step 1.
            PlayerPrefs.SetInt("LastTutorialStep", 1);
            var fsm = app.Get<AppStateModel>().FSM;
            fsm.ChangeState(AppTransitions.START_TUTORIAL);
            var go = new GameObject("tutorial");
            var engine = go.AddComponent<TutorialEngine>();
            // Five step indicators are given, and only the third gets a TapIndicator child.
            var indicators = Enumerable.Range(0, 5).Select(i => new GameObject("indicator" + i)).ToList();
            Child<TapIndicator>(indicators[2], "tap");
            var factory = Set(Set(go.AddComponent<TutorialFactory>(), "TutorialEngine", engine), "tutorialStepIndicators", indicators);
            Set(Set(factory, "fadeOverlay", new GameObject("fade").AddComponent<Image>()), "thirdStepTappingPosition", new GameObject("spot").transform);
            Set(Set(factory, "welcomeNotification", new GameObject("welcome")), "thankYouNotification", new GameObject("thanks"));
            // A tap presses the left mouse button for one frame and releases it for one frame.
            Action tap = () => { Input.SetMouseButton(0, true); app.Frames(1); Input.SetMouseButton(0, false); app.Frames(1); };

            app.Seconds(1);
            // After a second the engine holds four steps and the physics engine has 21 balls.
            Assert.Equal(4, engine.TutorialSteps.Count);
            Assert.Equal(21, app.Get<PhysicsEngine>().Balls.Count);
            // Two taps with waits between them finish step 2 and reach step 3, where the ball to
            // pot is 1.
            tap();
            app.Seconds(2.5f);
            tap();
            app.Seconds(2);
            Assert.Equal(2, app.Get<AppTutorialModel>().LastFinishedStep);
            Assert.Equal(3, app.Get<ITableTutorialModel>().TutorialStep.Value);
            Assert.Equal(1, app.Get<ITableTutorialModel>().CurrentBallToPot);
            // Leaving the tutorial with GO_BACK marks the tutorial finished.
            fsm.ChangeState(AppTransitions.GO_BACK);
            Assert.True(app.Get<AppTutorialModel>().TutorialFinished);
        }

        [Fact]
        public void StepStartsOverWhenItsActionFailsPastTheLimit()
        {
            var app = TestApp.Start();
            // The static limit is set to 2, so the third failed attempt restarts the step; the
            // value stays set for later tests.
            SequenceTutorialStep.MaximumFailedAttemtps = 2;
            Signal up = new Signal(), down = new Signal();
            var first = new GameObject("first");
            // The step first activates first, then waits on an AimOnBallAction driven by the up
            // and down signals; Inject fills its dependencies before Start.
            var step = new SequenceTutorialStep(new SetObjectActiveAction(first, true),
                new AimOnBallAction(up, down, 6, new GameObject("indicator"))).Inject(app.Get<IInjector>());
            step.Start();

            // Each pass deactivates first and sends down then up, which counts as a failure; only
            // on failure 3, past the limit of 2, does the step start over and reactivate first.
            for (var failure = 1; failure <= 3; failure++)
            {
                first.SetActive(false);
                down.Dispatch();
                up.Dispatch();
                Assert.Equal(failure == 3, first.activeSelf);
            }
        }
    }
}
