/*
 * Click handler that dispatches CloseTopWindowSignal, which closes whichever window is on top
 * rather than a particular one.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class CloseWindowController : StrangeBehaviour
    {
        public CloseWindowController()
        {
        }

        [Inject]
        public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

        /// <summary>
        /// Called when we close window
        /// </summary>
        public void OnClick()
        {
            CloseTopWindowSignal.Dispatch();
        }
    }
}
