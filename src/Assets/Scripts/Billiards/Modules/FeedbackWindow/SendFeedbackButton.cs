/*
 * Dispatches SendFeedbackEmailSignal with the feedback category chosen in the inspector.
 * FeedbackClicked takes no parameters, so it can be bound to a button's click event.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.FeedbackWindow
{
    public class SendFeedbackButton : StrangeBehaviour
    {
        [SerializeField]
        private FeedbackType FeedbackType;

        [Inject]
        public SendFeedbackEmailSignal SendFeedbackEmailSignal { get; set; } 

        public void FeedbackClicked()
        {
            SendFeedbackEmailSignal.Dispatch(this.FeedbackType);
        }
    }
}
