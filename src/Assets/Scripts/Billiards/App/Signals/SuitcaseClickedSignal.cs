/*
 * Parameterless StrangeIoC signal for a click on the suitcase; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class SuitcaseClickedSignal : strange.extensions.signal.impl.Signal
    {
        public SuitcaseClickedSignal() : base() { }
    }
}
