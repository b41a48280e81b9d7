/*
 * Parameterless StrangeIoC signal dispatched once a gamechips bonus has been claimed.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class GamechipsBonusClaimedSignal : strange.extensions.signal.impl.Signal
    {
        public GamechipsBonusClaimedSignal() : base() { }
    }
}
