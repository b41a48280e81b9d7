/*
 * StrangeIoC signal carrying a NotEnoughResourcesVO to listeners about a resource shortfall.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class NotHaveEnoughtGCSignal : strange.extensions.signal.impl.Signal<Billiards.Modules.QuickOffer.NotEnoughResourcesVO>
    {
        public NotHaveEnoughtGCSignal() : base() { }
    }
}
