/*
 * Parameterless StrangeIoC signal dispatched once a scratchcard has been scratched.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ScratchcardScratchedSignal : strange.extensions.signal.impl.Signal
    {
        public ScratchcardScratchedSignal() : base() { }
    }
}
