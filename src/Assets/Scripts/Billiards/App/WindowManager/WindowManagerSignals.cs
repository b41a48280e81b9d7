/*
 * Strange signals for window flow: show a given window, close the top or a given window, report
 * that all windows closed, and turn the camera on or off.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class ShowWindowSignal : Signal<WindowContentVO>
    {
    }

    public class CloseTopWindowSignal : Signal
    {
    }

    public class CloseWindowSignal : Signal<WindowContentVO>
    {
    }

    public class AllWindowClosedSignal : Signal
    {
    }

    public class CameraActivatorChangeValueSignal : Signal<bool>
    {

    }
}
