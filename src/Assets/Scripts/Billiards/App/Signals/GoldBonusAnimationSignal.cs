/*
 * StrangeIoC signal carrying a BonusAnimationSignalVO for the gold bonus animation.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class GoldBonusAnimationSignal : strange.extensions.signal.impl.Signal<BonusAnimationSignalVO>
    {
        public GoldBonusAnimationSignal() : base() { }
    }
}
