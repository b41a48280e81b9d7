namespace Assets.Scripts.Billiards.Modules.DailyBonus.Models
{
	using System;
	using System.Collections.Generic;

	using Assets.Scripts.Common.Helpers;

	// Represents the model that holds the Daily Bonus state
    public class DailyBonusModel
    {
		public DailyBonusModel()
		{
			this.HasBonusToCollect = false;
			this.WindowAlreadyShown = false;
			this.DailyBonusDays = new List<IDailyBonusDay>();
			this.BonusIntervalDuration = (long) TimeSpan.FromHours(24).TotalSeconds;
			this.LastProgressiveBonusAwardedTimestamp = DateTimeUtil.ToUnixTimestamp(DateTime.Now);
        }

		// Indicates whether there is a bonus available to collect
		public bool HasBonusToCollect { get; set; }

		// Represents the index of the reward that's currently available to collect
		public int ActiveDay {  get; set; }

		// Represents the index of the week that's the rewards related to
		public int ActiveWeek { get; set; }

		// The timestamp of the last time the bonus was awarded so we can know if it has resets or not
		public long LastProgressiveBonusAwardedTimestamp { get; set; }

		// Indicates the duration of the bonus collection in seconds
		public long BonusIntervalDuration { get; set; }

		// Holds information about all the rewards from the week
		public List<IDailyBonusDay> DailyBonusDays {  get; set; }

		// Indicates whether the window has been shown or not
		public bool WindowAlreadyShown { get; set; }

		// Access a shortcut to the current reward without using the active day
		public IDailyBonusDay TodayReward
		{
			get
			{
				return this.DailyBonusDays[this.ActiveDay];
			}
		}
	}
}
