/*
 * Parameterless StrangeIoC signal for the no-gold warning; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class NoGoldWarningSignal : strange.extensions.signal.impl.Signal
    {
        public NoGoldWarningSignal() : base() { }
    }
}
