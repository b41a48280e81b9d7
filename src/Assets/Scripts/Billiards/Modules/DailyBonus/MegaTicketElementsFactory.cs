/*
 * Supplies ticket elements for MEGA days. It uses fixed ticket and shine sprites, no reward icon,
 * an empty reward text and white colours, whatever the day is relative to ActiveDay.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus 
{
    using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
    using Assets.Scripts.Common.Helpers;
    using strange.extensions.context.api;
    using UnityEngine;

    public class MegaTicketElementsFactory : IDailyBonusTicketElementsFactory
    {
		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		private TextureRepository textureRepository;

		private int day;

        public MegaTicketElementsFactory(TextureRepository textureRepository, int day)
        {
            this.textureRepository = textureRepository;
			this.day = day;
        }

        public Sprite GetRewardIcon()
        {
			// A null sprite leaves the ticket's reward icon renderer empty.
			return null;
        }

        public Sprite GetTicketImage()
        {
			return this.textureRepository.GetTextureByName("mega");
        }

        public string GetRewardValue()
        {
			return string.Empty;
        }

        public Sprite GetShineImage()
        {			
			return this.textureRepository.GetTextureByName("shine_mega");
        }

        public Color GetTitleFontColor()
        {
			return new Color(1, 1, 1, 1);
        }

        public Color GetRewardFontColor()
        {
			// The reward text uses the same white as the title.
			return this.GetTitleFontColor();
        }
    }
}
