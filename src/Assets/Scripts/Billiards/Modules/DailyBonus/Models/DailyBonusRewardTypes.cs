/*
 * Whether a daily bonus reward is guaranteed or random.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
    public enum DailyBonusRewardTypes
    {
        GUARANTEED,
        RANDOM
    }
}
