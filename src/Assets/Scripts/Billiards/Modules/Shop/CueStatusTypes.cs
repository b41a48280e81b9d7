/*
 * Two cue status values, NOT_FOR_SALE as zero and PROMOTED as one.
 */
namespace Assets.Scripts.Billiards.Modules.Shop {

	public enum CueStatusTypes {
		NOT_FOR_SALE,
		PROMOTED
	}

}
