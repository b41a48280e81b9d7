/*
 * StrangeIoC signal carrying one bool that sets the shop counters' state.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class UpdateShopCountersStateSignal : strange.extensions.signal.impl.Signal<bool>
    {
        public UpdateShopCountersStateSignal() : base() { }
    }
}
