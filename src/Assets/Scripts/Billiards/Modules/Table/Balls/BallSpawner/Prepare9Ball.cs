/*
 * Textures a ball from DynamicTextures/Balls by its id and then spawns a help icon prefab for it.
 * The icon is parented to the ball's parent rather than to the ball, and its
 * HelpIconNextBallController is given the ball's model and object.
 */
using UnityEngine;
using Assets.Scripts.Billiards.Modules.Table.Multiplayer.NineBall;
using Assets.Scripts.Billiards.Modules.Table.Model;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class Prepare9Ball : IPrepareBall
	{
		#region IPrepareBall implementation

		public void PrepareBall (GameObject ballObject, BallModel ballModel)
		{
			ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/" + ballModel.Id));
			AddHelpIcon(ballObject, ballModel);
		}
		#endregion

		private void AddHelpIcon(GameObject ballObject, BallModel ballModel)
		{
			var icon = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Table/Multiplayer/9Ball/HelpIconNextBall"));
			icon.transform.parent = ballObject.transform.parent;

			var nextBallIconBehaviour = icon.GetComponent<HelpIconNextBallController>();
			nextBallIconBehaviour.BallModel = ballModel;
			nextBallIconBehaviour.Ball = ballObject;
		}
	}
}
