/*
 * Textures a ball from the DynamicTextures/Balls resource named by its id, so id 5 loads
 * DynamicTextures/Balls/5 onto the first child mesh.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class Prepare8Ball : IPrepareBall
	{
		#region IPrepareBall implementation

		public void PrepareBall (GameObject ballObject, BallModel ball_model)
		{
			ballObject.GetComponentInChildren<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load<Texture>("DynamicTextures/Balls/" + ball_model.Id));
		}

		#endregion
		
	}
}
