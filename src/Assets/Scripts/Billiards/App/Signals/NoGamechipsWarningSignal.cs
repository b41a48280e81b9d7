/*
 * Parameterless StrangeIoC signal for the no-gamechips warning; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class NoGamechipsWarningSignal : strange.extensions.signal.impl.Signal
    {
        public NoGamechipsWarningSignal() : base() { }
    }
}
