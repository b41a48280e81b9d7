/*
 * Keeps a shop top-bar counter in step with the player's scratch-card count. It shows the
 * inventory value at once on setup, then animates to each value the change signal delivers; the
 * listener is removed on destroy.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters
{
	public class ScratchCardsShopBarItemsCounter : ShopBarItemsCounter
	{
		[Inject]
		public Assets.Scripts.Billiards.App.Signals.ScratchCardsCountChangedSignal ScratchCardsCountChangedSignal{get;set;}

		[PostConstruct]
		public override void Init()
		{
			base.Init();
			// The immediate flag makes the initial value appear without the counting animation.
			SetValueText(PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value,true);

			ScratchCardsCountChangedSignal.AddListener(OnScratchCardsCountChanged);
		}

		protected override void OnDestroy()
		{
			ScratchCardsCountChangedSignal.RemoveListener(OnScratchCardsCountChanged);
			base.OnDestroy();
		}

		private void OnScratchCardsCountChanged(long value)
		{
			SetValueText(value);
		}
	}
}
