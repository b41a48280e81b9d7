/*
 * Parameterless StrangeIoC signal asking listeners to show the daily bonus suitcase screen.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowDailyBonusSuitcaseScreenSignal : strange.extensions.signal.impl.Signal
    {
        public ShowDailyBonusSuitcaseScreenSignal() : base() { }
    }
}
