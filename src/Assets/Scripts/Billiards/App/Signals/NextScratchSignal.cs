/*
 * Parameterless StrangeIoC signal requesting the next scratch; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class NextScratchSignal : strange.extensions.signal.impl.Signal
    {
        public NextScratchSignal() : base() { }
    }
}
