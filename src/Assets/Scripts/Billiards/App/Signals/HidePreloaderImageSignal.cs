/*
 * Parameterless StrangeIoC signal asking listeners to hide the preloader image.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class HidePreloaderImageSignal : strange.extensions.signal.impl.Signal
    {
        public HidePreloaderImageSignal() : base() { }
    }
}
