/*
 * Parameterless StrangeIoC signal asking listeners to show the warmup bonus.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowWarmupBonusSignal : strange.extensions.signal.impl.Signal
    {
        public ShowWarmupBonusSignal() : base() { }
    }
}
