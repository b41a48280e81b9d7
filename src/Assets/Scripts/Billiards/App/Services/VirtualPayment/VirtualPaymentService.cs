/*
 * Sends purchase requests for items and cues through the injected message handler, and once the
 * container has built it, maps four incoming server message names to their signals. Both requests
 * serialize a JSON body whose client_data object records where in the app the purchase started.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.Shop.Models;

namespace Assets.Scripts.Billiards.App.Services.VirtualPayment
{
	public class VirtualPaymentService : IVirtualPaymentService
	{
		private const int PAID_ACTION = 1;
		private const int NON_PAID_ACTION = 0;

		[Inject]
		public OnBuyItemMessageSignal OnBuyItem { get; set; }

		[Inject]
		public OnScratchCardsPurchasedMessageSignal OnScratchCardsPurchased { get; set; }

		[Inject]
		public OnTricksPurchasedMessageSignal OnTricksPurchased { get; set; }

		[Inject]
		public OnBuyCueMessageSignal OnBuyCue { get; set; }

		[Inject]
		public IMessageHandler MessageHandler { get; set;}

		/// <summary>
		/// Runs after injection, so MessageHandler and the four signals are already set when these
		/// registrations happen.
		/// </summary>
		[PostConstruct]
		public void InitHandlers()
		{
			MessageHandler.AddMessageHandler ("buy_item", OnBuyItem);
			MessageHandler.AddMessageHandler ("buy_cue", OnBuyCue);
			MessageHandler.AddMessageHandler ("scratch_cards_purchased", OnScratchCardsPurchased);
			MessageHandler.AddMessageHandler ("tricks_purchased", OnTricksPurchased);
		}

		public void BuyItem(string itemId, PurchasePlaces purchasePlace)
		{
			var data = new JSON();
			data.AddField("item", itemId);
			data.AddField("client_data", CreateClientData(purchasePlace));
			MessageHandler.SendMessage("buy_item", data.Print(false));
		}

		public void BuyCue(string cueId, PurchasePlaces purchasePlace) 
		{
			var data = new JSON();
			data.AddField("cue_id", cueId);
			// Cue purchases always send paid_action as 1, while item purchases send no such field.
			data.AddField("paid_action", PAID_ACTION);
			data.AddField("client_data", CreateClientData(purchasePlace));
			MessageHandler.SendMessage("buy_cue", data.Print(false));
		}

		private JSON CreateClientData(PurchasePlaces purchasePlace)
		{
			var clientData = new JSON();
			// The enum name is lowercased, so a value named MainShop would be sent as mainshop.
			clientData.AddField("purchase_place", purchasePlace.ToString().ToLower());
			return clientData;
		}
	}
}
