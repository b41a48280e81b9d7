/*
 * Carries the previously active cue and the newly active cue together in one object.
 */
using Assets.Scripts.Billiards.Modules.Shop.Models;

namespace Assets.Scripts.Billiards.Modules.Shop.ValueObjects
{
	public class ActiveCuesVO
	{
		public ShopCueItemVO oldActiveCue;
		public ShopCueItemVO currentActiveCue;
	}
}
