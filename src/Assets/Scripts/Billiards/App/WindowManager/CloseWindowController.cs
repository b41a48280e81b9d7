using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class CloseWindowController : StrangeBehaviour
    {
        public CloseWindowController()
        {
        }

        [Inject]
        public CloseTopWindowSignal CloseWindowSignal { get; set; }

        /// <summary>
        /// Called when we close window
        /// </summary>
        public void OnClick()
        {
            CloseWindowSignal.Dispatch();
        }
    }
}
