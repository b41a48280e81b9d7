/*
 * Extension methods that map server strings to the daily bonus enums. Each switch falls back to a
 * default for unrecognised or null input instead of failing: NORMAL for day types, RANDOM for
 * reward types and SCRATCHES for reward items.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;

	static class DailyBonusHelper
	{
		#region DailyBonusDayType
		public static DailyBonusDayType GetDailyBonusTypeEnum (this string type)
		{
			// Matching is case-sensitive, so "Special" comes back as NORMAL.
			switch (type)
			{
			case ("special"):
				return DailyBonusDayType.SPECIAL;
			case ("mega"):
				return DailyBonusDayType.MEGA;
			case ("normal"):
				return DailyBonusDayType.NORMAL;
			default:
				return DailyBonusDayType.NORMAL;
			}
		}
		#endregion
		#region DailyBonusRewardType

		public static DailyBonusRewardTypes GetDailyBonusRewardTypeEnum (this string type)
		{
			switch (type)
			{
			case ("guaranteed"):
				return DailyBonusRewardTypes.GUARANTEED;
			case ("random"):
				return DailyBonusRewardTypes.RANDOM;
			default:
				return DailyBonusRewardTypes.RANDOM;
			}
		}
		#endregion
		#region DailyBonusRewardItemType

		public static DailyBonusRewardItemType GetDailyBonusRewardItemTypeEnum (this string type)
		{
			switch (type)
			{
			case ("coins"):
				return DailyBonusRewardItemType.COINS;
			case ("scratch_cards"):
				// scratch_cards maps to SCRATCHES, which is also the default item, so only "coins"
				// yields COINS.
				return DailyBonusRewardItemType.SCRATCHES;
			default:
				return DailyBonusRewardItemType.SCRATCHES;
			}
		}
		#endregion
	}
}
