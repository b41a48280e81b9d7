/*
 * Table game kinds SINGLEPLAYER, MULTIPLAYER and TUTORIAL, valued zero to two.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Context {
	public enum TypeOfGame {
		SINGLEPLAYER,
		MULTIPLAYER,
		TUTORIAL
	};
}
