/*
 * Parameterless StrangeIoC signal for autoscratch; Dispatch passes no data to listeners.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class AutoscratchSignal : strange.extensions.signal.impl.Signal
    {
        public AutoscratchSignal() : base() { }
    }
}
