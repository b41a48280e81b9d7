/*
 * Answers whether a move is valid for a given ball id.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model {

	public interface IGhostBallWrong {

		bool IsMoveValid (int ballId);
	}
}
