/*
 * Daily bonus day tiers: normal, special and mega.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
	public enum DailyBonusDayType
	{
		NORMAL,
		SPECIAL,
		MEGA
	}
}
