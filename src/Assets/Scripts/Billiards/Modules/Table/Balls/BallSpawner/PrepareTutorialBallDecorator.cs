/*
 * Runs the wrapped preparation first, then attaches a pulsing highlight prefab at the ball's
 * centre and gives its controller the ball object and model.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class PrepareTutorialBallDecorator : PrepareBallDecorator
	{
		public override void PrepareBall(GameObject ballObject, Model.BallModel ballModel)
		{
			// Calling base first lets the inner preparer texture the ball before the highlight is
			// added.
			base.PrepareBall(ballObject, ballModel);
			GameObject sphere = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Table/Shared/PulsingBallHighlight"));
			sphere.transform.SetParent(ballObject.transform, true);
			sphere.transform.localPosition = new Vector3(0, 0, 0);
			var targetBehaviour = sphere.GetComponent<PulsingBallHighlightController>();
			targetBehaviour.BallObject = ballObject;
			targetBehaviour.BallModel = ballModel;
		}
	}
}
