/*
 * Shop item categories, from CUE at zero to SCRATCH_CARDS at four.
 */
namespace Assets.Scripts.Billiards.Modules.Shop {

	public enum ItemType {
		CUE,
		POWER_UP,
		GOLD,
		GAMECHIPS,
		SCRATCH_CARDS
	}

}
