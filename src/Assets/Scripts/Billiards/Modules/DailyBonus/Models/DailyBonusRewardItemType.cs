/*
 * Kinds of items a daily bonus can reward: scratches or coins.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
    public enum DailyBonusRewardItemType
    {
        SCRATCHES,
        COINS
    }
}
