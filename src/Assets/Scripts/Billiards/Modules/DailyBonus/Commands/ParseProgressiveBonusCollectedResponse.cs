/*
 * Handles the reply to a bonus collect request. The model is first marked as having nothing left
 * to collect. When the reply's status is OK, the awarded_bonuses list is turned into rewards and
 * sent on ProgressiveBonusCollectedSignal, which DailyBonusCollectController listens for before it
 * animates.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
	using System.Collections.Generic;
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using strange.extensions.command.impl;

	public class ParseProgressiveBonusCollectedResponse : Command
	{
		[Inject]
		public string response{ get; set; }

		[Inject]
		public ProgressiveBonusCollectedSignal ProgressiveBonusCollectedSignal{ get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel{ get; set; }

		public override void Execute ()
		{
			// The flag is cleared before the status check, so it ends false even for a reply
			// without an OK status. In that case no signal is dispatched.
			DailyBonusModel.HasBonusToCollect = false;

			JSON jsonData = new JSON (response);
			if (jsonData.HasField ("status") && jsonData ["status"].str == "OK")
			{
				List<IDailyBonusReward> rewards = ParseRewards (jsonData ["awarded_bonuses"].list);
				ProgressiveBonusCollectedSignal.Dispatch (rewards);
			}
		}

		private List<IDailyBonusReward> ParseRewards (List<JSON> rewards)
		{
			List<IDailyBonusReward> dailyBonusRewards = new List<IDailyBonusReward> ();

			foreach (JSON reward in rewards)
			{
				DailyBonusReward dailyBonusReward = new DailyBonusReward ();
				// The helper maps unknown item strings to SCRATCHES.
				dailyBonusReward.Item = reward ["item"].str.GetDailyBonusRewardItemTypeEnum ();
				dailyBonusReward.Quantity = (int)reward ["quantity"].n;

				dailyBonusRewards.Add (dailyBonusReward);
			}

			return dailyBonusRewards;
		}
	}
}
