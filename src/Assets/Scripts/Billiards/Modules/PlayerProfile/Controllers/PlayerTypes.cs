/*
 * Tells the user apart from the opponent, as the values zero and one.
 */
namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers {
	public enum PlayerTypes
	{
		USER,
		OPPONENT
	}

}
