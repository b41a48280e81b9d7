/*
 * Parameterless StrangeIoC signal confirming that a scratchcard charge went through.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ScratchcardChargedConfirmationSignal : strange.extensions.signal.impl.Signal
    {
        public ScratchcardChargedConfirmationSignal() : base() { }
    }
}
