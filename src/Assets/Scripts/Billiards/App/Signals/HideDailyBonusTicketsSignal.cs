/*
 * Parameterless StrangeIoC signal asking listeners to hide the daily bonus tickets.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class HideDailyBonusTicketsSignal : strange.extensions.signal.impl.Signal
    {
        public HideDailyBonusTicketsSignal() : base() { }
    }
}
