/*
 * Parameterless StrangeIoC signal raised once scratching a scratchcard has begun.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class BegunScratchingScratchcardSignal : strange.extensions.signal.impl.Signal
    {
        public BegunScratchingScratchcardSignal() : base() { }
    }
}
