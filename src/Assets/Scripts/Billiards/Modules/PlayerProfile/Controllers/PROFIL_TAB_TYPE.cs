/*
 * Enumerates four profile tabs, Profile through Comparision, numbered zero to three in declaration
 * order.
 */
namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers {
	public enum PROFIL_TAB_TYPE {

		Profile,
		Achievements,
		MyCues,
		Comparision
	}

}
