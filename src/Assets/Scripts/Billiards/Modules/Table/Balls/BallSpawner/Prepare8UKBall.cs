/*
 * Textures balls by id. Ids 0 and 8 load their own numbered texture from DynamicTextures/Balls,
 * ids 1 to 7 share the snooker texture 7, and every other id shares the snooker texture 1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class Prepare8UKBall : IPrepareBall
	{
		private readonly static List<int> red = new List<int>{1, 2, 3, 4, 5, 6, 7};

		public void PrepareBall(GameObject ballObject, Model.BallModel ball_model)
		{
			if (ball_model.Id == 8 || ball_model.Id == 0)
			{
				ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/" + ball_model.Id));
			}
			else if(red.Contains(ball_model.Id))//Red ball
			{
				ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/snooker/7"));
			}
			else//Colored
			{
				// For example, id 9 is not 0 or 8 and not in the list, so it lands here.
				ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/snooker/1"));
			}
		}
	}
}
