/*
 * Window controller that keeps the base activation but overrides Deactivate with an empty body, so
 * the base deactivation never runs.
 */
namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public class ResultScreenWindowController : WindowController
    {
        public ResultScreenWindowController() : base() { }

        public override void Activate()
        {
            base.Activate();
        }

        public override void Deactivate()
        {
        }
    }
}
