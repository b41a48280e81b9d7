/*
 * Cue states run from BUY at zero to NOT_FOR_SALE at four.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.Models {
	public enum CueItemStatus {
		BUY,
		POSSESSION,
		USE,
		OWNED,
		NOT_FOR_SALE
	}

}
