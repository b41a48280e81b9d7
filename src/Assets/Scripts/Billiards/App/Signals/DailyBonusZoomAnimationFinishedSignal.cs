/*
 * Parameterless StrangeIoC signal for the end of the daily bonus zoom animation.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class DailyBonusZoomAnimationFinishedSignal : strange.extensions.signal.impl.Signal
    {
        public DailyBonusZoomAnimationFinishedSignal() : base() { }
    }
}
