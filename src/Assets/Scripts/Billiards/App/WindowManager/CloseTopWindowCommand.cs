/*
 * Pops the top window from WindowManagerModel and announces it on CloseWindowSignal.
 */
namespace Assets.Scripts.Billiards.App.WindowManager
{
    class CloseTopWindowCommand : strange.extensions.command.impl.Command
    {
        public CloseTopWindowCommand()
        {
        }

        [Inject]
        public WindowManagerModel WindowManagerModel{ get; set; }
        
        [Inject]
        public CloseWindowSignal CloseWindowSignal { get; set;}

        /// <summary>
        /// Close top window and dispatch signal
        /// </summary>
        public override void Execute()
        {
			WindowContentVO removedWindowVO  = WindowManagerModel.HideWindow();
            // HideWindow returns null when nothing was removed; then no signal is sent, so a close
            // request with no open window does nothing.
            if (removedWindowVO != null)
            {
                CloseWindowSignal.Dispatch(removedWindowVO);
            }
        }
    }
}
