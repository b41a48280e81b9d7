/*
 * Four game logic answer kinds, SelectHole at zero through Pushout at three.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model {
	public enum GameLogicAnswers
	{
		SelectHole,
		SelectBall,
		SelectRestart,
		Pushout
	}
}
