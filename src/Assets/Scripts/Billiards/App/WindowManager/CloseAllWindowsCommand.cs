/*
 * Empties the window stack through WindowManagerModel.RemoveAllWindows and dispatches
 * CloseWindowSignal once for each removed window, so each one gets its own close handling.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class CloseAllWindowsCommand : strange.extensions.command.impl.Command
    {
        public CloseAllWindowsCommand()
        {
        }

        [Inject]
        public WindowManagerModel WindowManagerModel{ get; set; }
        
        [Inject]
        public CloseWindowSignal CloseWindowSignal { get; set; }

        /// <summary>
        /// Clean all window and close them
        /// </summary>
        public override void Execute()
        {
            // An empty list dispatches nothing.
            List<WindowContentVO> removedWindows = WindowManagerModel.RemoveAllWindows();
            foreach (WindowContentVO removedWindowVO in removedWindows)
            {
                CloseWindowSignal.Dispatch(removedWindowVO);
            }
        }
    }
}
