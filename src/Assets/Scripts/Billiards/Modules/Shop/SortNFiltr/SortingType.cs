/*
 * Shop filter choices, with NONE last at five, plus four sort orders by price or name, each
 * ascending or descending.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.SortNFiltr {

	public enum FilterType {
		OWNED,
		NATIONAL,
		EPIC,
		PRO,
		PROMO,
		NONE
	}

	public enum SortingType {
		PRICE_UP,
		PRICE_DOWN,
		NAME_UP,
		NAME_DOWN
	}
}
