/*
 * Payment contract that takes a batch of item data to set up payments and a single sku to buy.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.Modules.Shop.Models {

	public interface INativeShopService {
		void InitPaymentsInfo (IEnumerable<NativeShopItemData> items);

		void Buy (string sku);
	}

}
