/*
 * Parameterless StrangeIoC signal that starts daily bonus collection; carries no payload.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class BeginCollectDailyBonusSignal : strange.extensions.signal.impl.Signal
    {
        public BeginCollectDailyBonusSignal() : base() { }
    }
}
