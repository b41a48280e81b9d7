/*
 * Supplies ticket elements for NORMAL days, with a look that depends on the day's position
 * relative to DailyBonusModel.ActiveDay. Past days get the collected ticket image, no icon and a
 * blue reward text. The active day is white, and later days are gray. It reads the injected model,
 * so it must be injected before any getter is called.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus 
{
	using Assets.Scripts.Billiards.App.Services;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
    using Assets.Scripts.Common.Helpers;
    using strange.extensions.context.api;
    using UnityEngine;

    public class NormalTicketElementsFactory : IDailyBonusTicketElementsFactory
    {
		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

        [Inject]
        public IVocabularyService VocabularyService { get; set; }

        private TextureRepository textureRepository;

		private int day;

        public NormalTicketElementsFactory(TextureRepository textureRepository, int day)
        {
            this.textureRepository = textureRepository;
			this.day = day;
        }

        public Sprite GetRewardIcon()
        {
			// Past, already collected days show no reward icon.
			if (this.day < this.DailyBonusModel.ActiveDay)
			{
				return null;
			}

			var bonusDay = this.DailyBonusModel.DailyBonusDays[this.day];
			// Only the first GUARANTEED reward counts; it must exist for this day.
			var guaranteedReward = bonusDay.Rewards[DailyBonusRewardTypes.GUARANTEED][0];

			if (guaranteedReward.Item == DailyBonusRewardItemType.COINS)
			{
				return this.GetCoinsReward();
			}
			else
			{
				return null;
			}
        }

        public Sprite GetTicketImage()
        {
			if (this.day >= this.DailyBonusModel.ActiveDay)
			{
				return this.textureRepository.GetTextureByName("normal");
			}
			else
			{
				return this.textureRepository.GetTextureByName("collected_normal");
			}
        }

		private Sprite GetCoinsReward()
		{
			// Icon names are numbered by the zero-based day; for example, day 2 loads
			// "coins_reward_2".
			var iconName = "coins_reward_" + this.day;
			
			return this.textureRepository.GetTextureByName(iconName);
		}

        public string GetRewardValue()
        {
			var bonusDay = this.DailyBonusModel.DailyBonusDays[this.day];
			var guaranteedReward = bonusDay.Rewards[DailyBonusRewardTypes.GUARANTEED][0];

			if (guaranteedReward.Item == DailyBonusRewardItemType.COINS)
			{
				return GamechipsHelpers.RealGamechipsWithFormat(guaranteedReward.Quantity);
			}
			else
			{
				return string.Empty;
			}
        }

		public Sprite GetShineImage()
        {
			return this.textureRepository.GetTextureByName("shine_normal");
        }

        public Color GetTitleFontColor()
        {		
			// For example, with ActiveDay 3, day 3 is white and days 0 to 2 and 4 onwards are gray
			// (0.3, 0.3, 0.3).
			if (this.day == this.DailyBonusModel.ActiveDay)
			{
				return new Color(1, 1, 1, 1);
			}
			else
			{
				return new Color(0.3f, 0.3f, 0.3f, 1);
			}
        }

        public Color GetRewardFontColor()
        {
			// With ActiveDay 3, days 0 to 2 get the blue colour (0.3, 0.6, 0.73), day 3 gets white
			// and later days get gray, both taken from GetTitleFontColor.
			if (this.day < this.DailyBonusModel.ActiveDay)
			{
				return new Color(0.3f, 0.6f, 0.73f, 1);
			}
			else
			{
				return this.GetTitleFontColor();
			}
        }
    }
}
