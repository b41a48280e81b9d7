/*
 * Turns a progressive-bonus message string into DailyBonusModel state. A message with an error
 * field clears the collect flag. Otherwise the active day and week are stored and the day list is
 * rebuilt. Execute hands off to ParseProgressiveBonuses, which builds one DailyBonusDay per entry
 * of the progressive_bonus list through ParseProgressiveBonus. Each day's reward groups are filled
 * by ParseRewardsForType.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
	using System.Collections.Generic;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using strange.extensions.command.impl;

	public class OnGetProgressiveBonusCommand : Command
	{
		[Inject]
		public string messageParams{ get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel{ get; set; }

		public override void Execute ()
		{
			ParseProgressiveBonuses ();
		}

		private void ParseProgressiveBonuses ()
		{
			JSON json = new JSON (messageParams);

			// Any error field, whatever its value, marks nothing as collectable and leaves the
			// day, the week and the existing day list untouched.
			if (json.HasField ("error"))
			{
				DailyBonusModel.HasBonusToCollect = false;

				return;
			}

			DailyBonusModel.HasBonusToCollect = true;
			DailyBonusModel.ActiveDay = (int)json ["active_day"].n;
			DailyBonusModel.ActiveWeek = (int)json ["active_week"].n;
			JSON progressiveBonusData = json ["progressive_bonus"];
			// Clearing before the loop makes the list hold only this message's days, in message
			// order. DailyBonusCollectController reads DailyBonusDays[ActiveDay], so it picks an
			// entry from this message.
			DailyBonusModel.DailyBonusDays.Clear ();

			foreach (JSON dailyBonusData in progressiveBonusData.list)
			{
				ParseProgressiveBonus (dailyBonusData);
			}
		}

		private void ParseProgressiveBonus (JSON data)
		{
			string dailyBonusType = data ["bonus_type"].str;
			JSON rewards = data ["rewards"];


			DailyBonusDay dailyBonusDay = new DailyBonusDay ();

			dailyBonusDay.Type = dailyBonusType.GetDailyBonusTypeEnum ();

			foreach (string rewardType in rewards.keys)
			{
				// Each key under rewards is one reward group. Keys that map to the same enum
				// overwrite the earlier group, and any unknown key becomes RANDOM.
				dailyBonusDay.Rewards [rewardType.GetDailyBonusRewardTypeEnum ()] = ParseRewardsForType (rewards [rewardType]);
			}

			DailyBonusModel.DailyBonusDays.Add (dailyBonusDay);
		}

		private List<IDailyBonusReward> ParseRewardsForType (JSON data)
		{
			List<IDailyBonusReward> rewards = new List<IDailyBonusReward> ();

			foreach (JSON rewardData in data.list)
			{
				IDailyBonusReward reward = new DailyBonusReward ()
				{
					Quantity = (int)rewardData ["quantity"].n,
					Item = rewardData ["item"].str.GetDailyBonusRewardItemTypeEnum (),
				};

				rewards.Add (reward);
			}

			return rewards;
		}
	}
}
