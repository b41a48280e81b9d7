/*
 * Supplies the sprites, reward value text and font colours used to draw one daily bonus ticket.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	public interface IDailyBonusTicketElementsFactory
	{
		Sprite GetTicketImage();

		Sprite GetRewardIcon();

		string GetRewardValue();

		Sprite GetShineImage();

		Color GetTitleFontColor();

		Color GetRewardFontColor();
	}
}
