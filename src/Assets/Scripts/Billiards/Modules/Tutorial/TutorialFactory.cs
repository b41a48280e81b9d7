/*
 * Builds and starts a four-step tutorial on preset table layouts, and marks the tutorial finished
 * when the app leaves it. Start fixes the game type, picks ball ids and table layouts, and chains
 * actions into one SequenceTutorialStep per step. It then hands the list to TutorialEngine with a
 * starting step index and subscribes to app state changes. Update converts mouse button 0 into the
 * TouchUp and TouchDown signals that the aiming and tapping actions share. OnDestroy removes the
 * state-change handler.
 */
namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Billiards.Modules.Table.Model;
    using Assets.Scripts.Billiards.Modules.Tutorial.Actions;
    using Assets.Scripts.Common.Helpers;
    using System.Collections.Generic;
    using strange.extensions.injector.api;
    using strange.extensions.signal.impl;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The serialized lists must be filled in the scene: tutorialStepIndicators is read at indices
    /// 0 to 4, so it needs at least five entries.
    /// </summary>
    public class TutorialFactory : StrangeBehaviour
    {
        [SerializeField]
        private TutorialEngine TutorialEngine;

        [SerializeField]
        private Image fadeOverlay;

        [SerializeField]
        private List<GameObject> tutorialStepIndicators;

        [SerializeField]
        private Transform thirdStepTappingPosition;

        [SerializeField]
        private GameObject welcomeNotification;

        [SerializeField]
        private GameObject thankYouNotification;

        /// <summary>
        /// Copied into the static SequenceTutorialStep.MaximumFailedAttemtps in Start, so every
        /// step built here shares this one limit.
        /// </summary>
        [SerializeField]
        private int maxFailedAttemts = 3;

        /// <summary>
        /// Fired only from Update and passed to AimOnBallAction and TapAction, which all listen on
        /// the same two signal instances.
        /// </summary>
        private Signal TouchUp = new Signal();
        private Signal TouchDown = new Signal();

        [Inject]
        public IInjector Injector { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public PhysicsEngine PhysicsEngine { get; set; }

        [Inject]
        public AppTutorialModel AppTutorialModel { get; set; }

        [Inject]
        public StrengthMetterModel StrengthMetterModel { get; set; }

        [Inject]
        public PreciseAimingModel PreciseAimingModel { get; set; }

        [Inject]
        public PowerUpModel PowerUpModel { get; set; }

        [Inject]
        public SpinAimModel SpinAimModel { get; set; }

        protected override void Start()
        {
            base.Start();

            // Set before any step is built, because the limit is static and shared by all the
            // steps.
            SequenceTutorialStep.MaximumFailedAttemtps = maxFailedAttemts;

            // Set before GetTutorialTableData and GetBallsToPot read CurrentGame, so both return
            // their snooker sets here: balls 6 and 1.
            AppStateModel.CurrentGame = GameTypes.Snooker;

            var tableDatas = GetTutorialTableData();
            // Index 0 (ball 6) is the target in steps 1 and 2, and index 1 (ball 1) is the target
            // in step 4.
            var ballsToPot = GetBallsToPot();

            // Passing true includes inactive children, which is needed because indicator 2 is not
            // shown until step 3. Taking element [0] throws if no TapIndicator exists under it.
            var tapIndicator = tutorialStepIndicators[2].GetComponentsInChildren<TapIndicator>(true)[0];

            // Each action's Inject(Injector) returns the action, so it can sit inline in the list.
            // Within a step, actions are listed in the order they run. A ternary with EmptyAction
            // keeps a step's length the same when an action should be skipped after the tutorial
            // is finished.
            TutorialEngine.TutorialSteps = new List<ITutorialStep>
            {
                // Step 1: Aim on the ball
                new SequenceTutorialStep(
                    AppTutorialModel.TutorialFinished ? (ITutorialAction)new EmptyAction() : (ITutorialAction)new SetObjectActiveAction(welcomeNotification, true),
                    new SetupTableAction(tableDatas[0]).Inject(Injector),
                    new SetObjectActiveAction(tutorialStepIndicators[0], true),
                    new SetActiveAction(false, StrengthMetterModel.IsVisible, PreciseAimingModel.IsVisible, PowerUpModel.IsVisible, SpinAimModel.IsVisible),
                    new AimOnBallAction(TouchUp, TouchDown, ballsToPot[0], tutorialStepIndicators[0]).Inject(Injector),
                    new FadeOutAction(fadeOverlay),
                    new SetObjectActiveAction(tutorialStepIndicators[0], false)
                    ).Inject(Injector),
                // Step 2: Pot ball
                new SequenceTutorialStep(
                    new SetupTableAction(tableDatas[1]).Inject(Injector),
                    new SetActiveAction(false, PreciseAimingModel.IsVisible, PowerUpModel.IsVisible, SpinAimModel.IsVisible),
                    new FadeInAction(fadeOverlay),
                    new SetActiveAction(true, StrengthMetterModel.IsVisible, StrengthMetterModel.IsActive),
                    new SetObjectActiveAction(tutorialStepIndicators[1], true),
                    new PotBallAction(ballsToPot[0], tutorialStepIndicators[1]).Inject(Injector),
                    new SetObjectActiveAction(tutorialStepIndicators[1], false),
                    new FadeOutAction(fadeOverlay)
                    ).Inject(Injector),
                // Step 3: TAP Table
                new SequenceTutorialStep(
                    new SetupTableAction(tableDatas[2]).Inject(Injector),
                    new SetActiveAction(false, StrengthMetterModel.IsVisible, PreciseAimingModel.IsVisible, PowerUpModel.IsVisible, SpinAimModel.IsVisible),
                    new SetObjectActiveAction(tutorialStepIndicators[2], true),
                    new FadeInAction(fadeOverlay),
                    new TapAction(TouchUp, TouchDown, tapIndicator),
                    new FadeOutToValueForTimeAction(tutorialStepIndicators[2], 0.5f, 1f),
                    new MoveToAction(tapIndicator.transform, this.thirdStepTappingPosition.position, 1f),
                    new TapAction(TouchUp, TouchDown, tapIndicator),
                    new SetObjectActiveAction(tutorialStepIndicators[2], false),
                    new FadeOutAction(fadeOverlay)
                    ).Inject(Injector),
                // Step 4: Pot ball with precise aim
                new SequenceTutorialStep(
                    new SetupTableAction(tableDatas[3]).Inject(Injector),
                    new SetActiveAction(false, StrengthMetterModel.IsVisible, StrengthMetterModel.IsActive, PowerUpModel.IsVisible, SpinAimModel.IsVisible),
                    new SetObjectActiveAction(tutorialStepIndicators[4], false),
                    new FadeInAction(fadeOverlay),
                    new SetActiveAction(true, PreciseAimingModel.IsVisible),
                    new SetObjectActiveAction(tutorialStepIndicators[3], true),
                    new AimOnBallAction(TouchUp, TouchDown, ballsToPot[1], tutorialStepIndicators[3]).Inject(Injector),
                    new SetObjectActiveAction(tutorialStepIndicators[3], false),
                    new SetActiveAction(true, StrengthMetterModel.IsVisible, StrengthMetterModel.IsActive),
                    new SetObjectActiveAction(tutorialStepIndicators[4], true),
                    new PotBallAction(ballsToPot[1], tutorialStepIndicators[4]).Inject(Injector),
                    AppTutorialModel.TutorialFinished ? (ITutorialAction)new EmptyAction() : (ITutorialAction)new SetObjectActiveAction(thankYouNotification, true),
                    AppTutorialModel.TutorialFinished ? (ITutorialAction)new EmptyAction() : (ITutorialAction)new WaitAction(2),
                    new SetObjectActiveAction(tutorialStepIndicators[4], false)
                    ).Inject(Injector)
            };

            // The starting index comes from GetStartStep, so a player who left partway through
            // resumes at the next unfinished step.
            TutorialEngine.Setup(GetStartStep());
            // The handler is removed again in OnDestroy, so the FSM does not keep calling into a
            // destroyed behaviour.
            AppStateModel.FSM.StateChanged += OnStateChanged;
        }

        /// <summary>
        /// Leaving to GAME_SELECT always finishes the tutorial. GAME_MODE_SELECT finishes it only
        /// while the current game is snooker.
        /// </summary>
        private void OnStateChanged(object sender, FSMStateChangedArgs<AppStates, AppTransitions> e)
        {
            if (e.CurrentState == AppStates.GAME_SELECT ||
                (AppStateModel.CurrentGame == GameTypes.Snooker && e.CurrentState == AppStates.GAME_MODE_SELECT))
            {
                AppTutorialModel.FinishTutorial();
            }
        }

        /// <summary>
        /// After the tutorial is finished, it replays from step 0. Otherwise it resumes one past
        /// the last finished step, e.g. LastFinishedStep 1 gives index 2, the tapping step.
        /// </summary>
        private int GetStartStep()
        {
            return AppTutorialModel.TutorialFinished ? 0 : AppTutorialModel.LastFinishedStep + 1;
        }

        /// <summary>
        /// Ball ids are matched by position with the table layouts below: the first id is placed on
        /// tables 0 and 1, and the second on table 3.
        /// </summary>
        private List<int> GetBallsToPot()
        {
            return AppStateModel.CurrentGame == GameTypes.Snooker ? new List<int>() { 6, 1 } : new List<int>() { 8, 13 };
        }

        /// <summary>
        /// Returns four layouts, one per step, in step order. Each layout has an Alpha value and a
        /// table description serialized with ToString. The description gets the engine's total ball
        /// count plus the id and x,y position of each ball to place.
        /// </summary>
        private List<Table.PracticeHistory.HistoryData> GetTutorialTableData()
        {
            List<Table.PracticeHistory.HistoryData> snookerData = new List<Table.PracticeHistory.HistoryData>()
            {
                new Table.PracticeHistory.HistoryData()
                {
                    // Tables 0 and 1 use the same ball positions and differ only in Alpha, so the
                    // pot step starts from the position the aiming step used.
                    Alpha = 0.447202527480163,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.7415012001991272, 0.1188787579536438),
                        new TutorialBallDescription(6, 1.247430443763733, -0.6064481139183044)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = 0.347202527480163,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.7415012001991272, 0.1188787579536438),
                        new TutorialBallDescription(6, 1.247430443763733, -0.6064481139183044)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = -0.47594213485717773,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.7453276515007019, -0.2566583752632141),
                        new TutorialBallDescription(11, -1.1974968910217285, -0.4964902997016907),
                        new TutorialBallDescription(20, -0.9291429905891418, -0.4701635723114014)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = 2.48384119969446,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.7453276515007019, -0.2566583752632141),
                        new TutorialBallDescription(1, -1.2474497556686401, -0.6093988418579102),
                        new TutorialBallDescription(11, -1.1974968910217285, -0.4964902997016907),
                        new TutorialBallDescription(20, -0.9291429905891418, -0.4701635723114014)).ToString()
                },
            };

            List<Table.PracticeHistory.HistoryData> poolData = new List<Table.PracticeHistory.HistoryData>()
            {
                new Table.PracticeHistory.HistoryData()
                {
                    // The pool layouts follow the same order and structure as the snooker ones,
                    // with ball 8 and ball 13 as the targets.
                    Alpha = 0.447202527480163,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.5010212063789368, -0.08715301752090454),
                        new TutorialBallDescription(8, 0.9476350545883179, -0.4626385569572449)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = 0.233733531701632,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.5010212063789368, -0.08715301752090454),
                        new TutorialBallDescription(8, 0.9476350545883179, -0.4626385569572449)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = -0.47594213485717773,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.3303501009941101, -0.01959824562072754),
                        new TutorialBallDescription(6, -0.8861694593429565, -0.3204471969604492),
                        new TutorialBallDescription(8, -0.6269565224647522, -0.3125852346420288)).ToString()
                },
                new Table.PracticeHistory.HistoryData()
                {
                    Alpha = 2.49901881574123,
                    tableDescription = new TutorialTableDescription(
                        PhysicsEngine.Balls.Count,
                        new TutorialBallDescription(0, -0.3303501009941101, -0.01959824562072754),
                        new TutorialBallDescription(6, -0.8861694593429565, -0.3204471969604492),
                        new TutorialBallDescription(8, -0.6269565224647522, -0.3125852346420288),
                        new TutorialBallDescription(13, -0.9551159143447876, -0.4625602960586548)).ToString()
                },
            };

            // Chosen on CurrentGame, the same test GetBallsToPot uses, so the layouts and target
            // ids always come from the same game.
            return AppStateModel.CurrentGame == GameTypes.Snooker ? snookerData : poolData;
        }

        /// <summary>
        /// Button 0 also reports a single touch on mobile in Unity, so this drives both mouse and
        /// touch input. If both happen in one frame, TouchUp is dispatched before TouchDown.
        /// </summary>
        public void Update()
        {
            if (Input.GetMouseButtonUp(0))
            {
                TouchUp.Dispatch();
            }

            if (Input.GetMouseButtonDown(0))
            {
                TouchDown.Dispatch();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Uses the same AppStateModel instance that Start subscribed on.
            AppStateModel.FSM.StateChanged -= OnStateChanged;
        }
    }
}
