/*
 * Buys an item or a cue by ID, passing a PurchasePlaces value that records where the purchase
 * started.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;

namespace Assets.Scripts.Billiards.App.Services.VirtualPayment
{
	public interface IVirtualPaymentService
	{
		void BuyItem(string itemId, PurchasePlaces purchasePlace);

		void BuyCue(string cueId, PurchasePlaces purchasePlace);
	}
}
