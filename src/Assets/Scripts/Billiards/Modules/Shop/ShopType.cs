/*
 * Shop screens run from LOBBY at zero, through five item screens and WORKSHOP, to POWER_UP_HELP at
 * seven.
 */
namespace Assets.Scripts.Billiards.Modules.Shop {
	public enum ShopType {
		LOBBY,

		CUE,
		GAMECHIPS,
		GOLD,
		POWER_UP,
		SCRATCHES,

		WORKSHOP,

		POWER_UP_HELP
		
	}
}
