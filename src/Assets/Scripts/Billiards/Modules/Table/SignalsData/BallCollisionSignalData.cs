/*
 * Signal payload pairing a BallModel with a collision kind: Ball, Band or Pocket, valued zero to
 * two.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;

namespace Assets.Scripts.Billiards.Modules.Table.SignalsData {

	public struct BallCollisionSignalData
	{
		public BallModel Ball;
		public CollisionTypes CollisionType;
	}

	public enum CollisionTypes
	{
		Ball,
		Band,
		Pocket
	}
}
