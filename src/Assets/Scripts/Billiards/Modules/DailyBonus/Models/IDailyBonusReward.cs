/*
 * One daily bonus reward: the item kind and its quantity.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
	public interface IDailyBonusReward
	{
		int Quantity { get; set; }

		DailyBonusRewardItemType Item { get; set; }
	}
}
