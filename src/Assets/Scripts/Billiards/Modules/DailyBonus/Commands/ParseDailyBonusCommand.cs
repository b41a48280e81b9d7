/*
 * Copies the bonus interval duration from an already-parsed JSON payload into DailyBonusModel, and
 * does nothing when the payload has no progressive_bonus entry.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
    using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
    using strange.extensions.command.impl;

    public class ParseDailyBonusCommand : Command
	{
		[Inject]
		public JSON jsonData{ get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel{ get; set; }

		public override void Execute ()
		{
			ParseDailyBonuses ();
		}

		private void ParseDailyBonuses ()
		{
			JSON dailyBonus = jsonData ["progressive_bonus"];

			// Only the outer progressive_bonus object is checked for null before its interval
			// field is read.
			if(dailyBonus != null)
				DailyBonusModel.BonusIntervalDuration = (long)dailyBonus ["bonus_interval_duration"].n;
		}
	}
}
