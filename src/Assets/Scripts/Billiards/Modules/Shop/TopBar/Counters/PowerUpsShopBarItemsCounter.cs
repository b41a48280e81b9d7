/*
 * Keeps a shop top-bar counter in step with the player's power-up count. On setup it shows the
 * stored count at once, then animates to each value the change signal sends until the object is
 * destroyed.
 */
using Assets.Scripts.Billiards.App.Signals;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters
{
	public class PowerUpsShopBarItemsCounter : ShopBarItemsCounter
	{
		[Inject]
		public PowerUpsCountChangedSignal PowerUpsCountChangedSignal{get;set;}

		[PostConstruct]
		public override void Init()
		{
			base.Init();
			// Passing true skips the animation, so the first value appears without counting up.
			SetValueText(PlayerGamestateModel.PlayerInventoryModel.PowerUps.Value, true);

			PowerUpsCountChangedSignal.AddListener(OnPowerUpsCountChanged);
		}

		protected override void OnDestroy()
		{
			PowerUpsCountChangedSignal.RemoveListener(OnPowerUpsCountChanged);
			base.OnDestroy();
		}

		private void OnPowerUpsCountChanged(long value)
		{
			SetValueText(value);
		}
	}
}
