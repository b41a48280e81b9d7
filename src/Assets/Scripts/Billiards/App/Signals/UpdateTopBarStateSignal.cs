/*
 * StrangeIoC signal carrying one bool that sets the top bar's state.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class UpdateTopBarStateSignal : strange.extensions.signal.impl.Signal<bool>
    {
        public UpdateTopBarStateSignal() : base() { }
    }
}
