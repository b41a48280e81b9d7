/*
 * Supplies ticket elements for SPECIAL days. Days before ActiveDay get the collected ticket image
 * and a gray title; the active and later days get the plain image and white text. There is no
 * reward icon, and the reward text is always empty.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus 
{
    using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
    using Assets.Scripts.Common.Helpers;
    using strange.extensions.context.api;
    using UnityEngine;


    public class SpecialTicketElementsFactory : IDailyBonusTicketElementsFactory
    {
		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		private TextureRepository textureRepository;

		private int day;

        public SpecialTicketElementsFactory(TextureRepository textureRepository, int day)
        {
            this.textureRepository = textureRepository;
			this.day = day;
        }

        public Sprite GetRewardIcon()
        {
			return null;
        }

        public Sprite GetTicketImage()
        {
			if (this.day >= this.DailyBonusModel.ActiveDay)
			{
				return this.textureRepository.GetTextureByName("special");
			}
			else
			{
				return this.textureRepository.GetTextureByName("collected_special");
			}
        }

        public string GetRewardValue()
        {
			return string.Empty;
        }

        public Sprite GetShineImage()
        {			
			return this.textureRepository.GetTextureByName("shine_special");
        }

        public Color GetTitleFontColor()
        {
			// Unlike the normal ticket, the future days stay white here; only past days are gray.
			if (this.day < this.DailyBonusModel.ActiveDay)
			{
				return new Color(0.3f, 0.3f, 0.3f, 1);
			}
			else
			{
				return new Color(1, 1, 1, 1);
			}
        }

        public Color GetRewardFontColor()
        {
			// The reward text colour follows the title colour in every case.
			return this.GetTitleFontColor();
        }
    }
}
