/*
 * Parameterless StrangeIoC signal for collecting the warmup bonus; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class CollectWarmupBonusSignal : strange.extensions.signal.impl.Signal
    {
        public CollectWarmupBonusSignal() : base() { }
    }
}
