/*
 * Prepares snooker balls. Outside the training state every ball gets a tangent line child, and ids
 * below 7 also get a select-ball view child. Ids below 7 load their own snooker texture, while ids
 * 7 and above all share snooker texture 7.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Table.Model;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class PrepareSnookerBall : IPrepareBall
	{
		#region IPrepareBall implementation

		[Inject]
		public AppStateModel AppStateModel{get;set;}

		public void PrepareBall (GameObject ballObject, BallModel ball_model)
		{
			if(AppStateModel.FSM.CurrentState != AppStates.TRAINING)
			{
				GameObject tangentLine = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Table/Shared/Snooker/TangentLine"));
				// The child is attached with its world position kept, so the local position and
				// scale set next are what actually place it: a -10 local z offset, scaled 3x here
				// and 1.4x for the select view.
				tangentLine.transform.SetParent(ballObject.transform, true);
				tangentLine.transform.localPosition = new Vector3(0, 0, -10);
				tangentLine.transform.localScale = new Vector3(3.0f,3.0f,3.0f);
			}

			// For example, id 3 loads snooker/3 and id 12 loads snooker/7.
			if( ball_model.Id < 7 )
			{
				ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/snooker/" + ball_model.Id));

				if(AppStateModel.FSM.CurrentState != AppStates.TRAINING)
				{
					GameObject selectBallView = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Table/Shared/SelectBallView"));
					selectBallView.transform.SetParent(ballObject.transform, true);
					selectBallView.transform.localPosition = new Vector3(0, 0, -10);
					selectBallView.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
				}
			}
			else
			{
				ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/snooker/7"));
			}
		}
		#endregion
	}
}
