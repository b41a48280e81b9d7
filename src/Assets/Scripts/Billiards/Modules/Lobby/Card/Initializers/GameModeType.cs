/*
 * Enumerates five game modes, QUICK_GAME through TUTORIAL, valued zero to four in declaration
 * order.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers {

	public enum GameModeType {
		QUICK_GAME,
		TOURNAMENT,
		PRACTISE,
		EXPERT,
		TUTORIAL
	}

}
