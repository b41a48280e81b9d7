/*
 * Decides for each BallModel whether that ball may be dragged.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model {

	public interface IDragPolicy {

		bool CanBallBeDragged(BallModel ballModel);
	}
}
