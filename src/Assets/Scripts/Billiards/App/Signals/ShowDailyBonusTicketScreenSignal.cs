/*
 * Parameterless StrangeIoC signal asking listeners to show the daily bonus ticket screen.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowDailyBonusTicketScreenSignal : strange.extensions.signal.impl.Signal
    {
        public ShowDailyBonusTicketScreenSignal() : base() { }
    }
}
