/*
 * Holds a day's type and its rewards grouped by reward type. The constructor sets Rewards to an
 * empty dictionary, so it starts out non-null.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
	using System.Collections.Generic;

	public class DailyBonusDay : IDailyBonusDay
	{
		public DailyBonusDay()
		{
			this.Rewards = new Dictionary<DailyBonusRewardTypes, List<IDailyBonusReward>>();
		}

		public DailyBonusDayType Type { get; set; }

		public Dictionary<DailyBonusRewardTypes, List<IDailyBonusReward>> Rewards { get; set; }
	}
}
