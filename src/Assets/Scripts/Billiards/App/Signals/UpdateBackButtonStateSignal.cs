/*
 * StrangeIoC signal carrying one bool that sets the back button's state.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class UpdateBackButtonStateSignal : strange.extensions.signal.impl.Signal<bool>
    {
        public UpdateBackButtonStateSignal() : base() { }
    }
}
