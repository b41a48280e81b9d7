/*
 * Parameterless StrangeIoC signal for collecting the Facebook award bonus; no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class CollectFacebookAwardBonusSignal : strange.extensions.signal.impl.Signal
    {
        public CollectFacebookAwardBonusSignal() : base() { }
    }
}
