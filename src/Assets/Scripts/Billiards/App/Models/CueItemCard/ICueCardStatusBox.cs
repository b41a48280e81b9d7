/*
 * Cue card status element that refreshes itself from a ShopCueItemVO for a shop cue.
 */
using Assets.Scripts.Billiards.Modules.Shop.Models;

namespace Assets.Scripts.Billiards.App.Models.CueItemCard
{
	public interface ICueCardStatusBox
	{
		void UpdateStatus(ShopCueItemVO cueItemVO);
	}
}
