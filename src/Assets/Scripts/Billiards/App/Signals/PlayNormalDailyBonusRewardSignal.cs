/*
 * Parameterless StrangeIoC signal for playing the normal daily bonus reward.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class PlayNormalDailyBonusRewardSignal : strange.extensions.signal.impl.Signal
    {
        public PlayNormalDailyBonusRewardSignal() : base() { }
    }
}
