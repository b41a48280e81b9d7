/*
 * Remembers which session-active button was clicked and reports it as an Ongoing training event.
 * After a non-empty click, the stored ID is cleared five seconds later.
 */
using Assets.Scripts.Billiards.App.Analytics.Event;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Service;
using DG.Tweening;

namespace Assets.Scripts.Billiards.App.Analytics.Model
{
    public class SessionActiveButtonModel
    {
        [Inject]
        public AnalyticsEvents AnalyticsEvents { get; set; }

        [Inject]
        public AnalyticsService AnalyticsService { get; set; }

        private string clickedButton;
        public string ClickedButton
        {
            get { return clickedButton; }
            set
            {
                clickedButton = value;
                if (clickedButton != string.Empty)
                {
                    // Killing the tweens that target this model cancels any pending reset before a
                    // new one is scheduled, so only one five-second timer runs.
                    DOTween.Kill(this);
                    DOVirtual.DelayedCall(5, resetValue).SetTarget(this);
                }

                // The event is sent on every assignment, including an empty one. resetValue writes
                // the field directly, so the timed clear sends nothing.
                JSON traingingStatusEvent = AnalyticsEvents.PrepareTrainingStatusEvent(TrainingStatuses.Ongoing, clickedButton);
                AnalyticsService.SendEvent(traingingStatusEvent);
            }
        }

        public SessionActiveButtonModel()
        {
            clickedButton = string.Empty;
        }

        private void resetValue()
        {
            clickedButton = string.Empty;
        }
    }
}
