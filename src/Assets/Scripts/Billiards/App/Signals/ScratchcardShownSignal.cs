/*
 * Parameterless StrangeIoC signal dispatched once a scratchcard has been shown.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ScratchcardShownSignal : strange.extensions.signal.impl.Signal
    {
        public ScratchcardShownSignal() : base() { }
    }
}
