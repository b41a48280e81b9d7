/*
 * StrangeIoC signal carrying a BonusAnimationSignalVO for the gamechips bonus animation.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class GamechipsBonusAnimationSignal : strange.extensions.signal.impl.Signal<BonusAnimationSignalVO>
    {
        public GamechipsBonusAnimationSignal() : base() { }
    }
}
