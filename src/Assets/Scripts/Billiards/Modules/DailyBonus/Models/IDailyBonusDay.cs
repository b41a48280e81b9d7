using System.Collections.Generic;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
	public interface IDailyBonusDay
	{
		DailyBonusDayType Type { get; set; }

		Dictionary<DailyBonusRewardTypes, List<IDailyBonusReward>> Rewards { get; set; }
    }
}
