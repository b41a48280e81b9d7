/*
 * Sends a training status event when the app state machine enters or leaves the TRAINING state,
 * and ignores transitions that involve neither side.
 */
using Assets.Scripts.Billiards.App.Analytics.Event;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Service;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.App.Analytics.Commands
{
    public class TrainingModeCommand : Command
    {
        [Inject]
        public AnalyticsEvents AnalyticsEvents { get; set; }

        [Inject]
        public AnalyticsService AnalyticsService { get; set; }

        [Inject]
        public FSMStateChangedArgs<AppStates, AppTransitions> FSMStateChanged { get; set; }

        public override void Execute()
        {
            if (FSMStateChanged.CurrentState == AppStates.TRAINING || FSMStateChanged.PreviousState == AppStates.TRAINING)
            {
                // Entering TRAINING reports Start and leaving it reports End. A transition from
                // TRAINING to TRAINING matches the first case and reports Start.
                JSON trainingStatusEvent = AnalyticsEvents.PrepareTrainingStatusEvent(FSMStateChanged.CurrentState == AppStates.TRAINING ? TrainingStatuses.Start : TrainingStatuses.End);
                AnalyticsService.SendEvent(trainingStatusEvent);
            }
        }
    }
}
