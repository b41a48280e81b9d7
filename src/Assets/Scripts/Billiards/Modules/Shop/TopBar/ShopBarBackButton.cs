/*
 * Back button behaviour for the shop top bar that receives the shop content switching and switched
 * signals by injection and exposes a public OnClick handler.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar
{
	public class ShopBarBackButton : StrangeBehaviour
	{
		[Inject]
		public ShopContentSwitchingSignal ShopContentSwitchingSignal { get; set; }

		[Inject]
		public ShopContentSwitchedSignal ShopContentSwitchedSignal { get; set; }


		[PostConstruct]
		public void Init()
		{
		}

		protected override void OnDestroy()
		{
		}

		public void OnClick()
		{
		}

		private void OnShopSwitching()
		{
		}

		private void OnShopSwitched()
		{
		}
	}
}
