/*
 * Feedback window controller that reports its lifecycle. Activate runs the base activation and
 * then dispatches the opened signal. Destruction dispatches the closed signal before the base
 * cleanup. Deactivate is overridden empty, so the base deactivation does not run.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;

namespace Assets.Scripts.Billiards.Modules.FeedbackWindow
{
    public class FeedbackWindowController : WindowController
    {
        [Inject]
        public FeedbackWindowOpenedSignal FeedbackWindowOpenedSignal { get; set; }

        [Inject]
        public FeedbackWindowClosedSignal FeedbackWindowClosedSignal { get; set; }

        public override void Activate()
        {
            base.Activate();

            FeedbackWindowOpenedSignal.Dispatch();
        }

        public override void Deactivate() {}

        protected override void OnDestroy()
        {
            FeedbackWindowClosedSignal.Dispatch();

            base.OnDestroy();
        }
    }
}
