/*
 * Base decorator that forwards PrepareBall to an injected inner IPrepareBall and does nothing when
 * none is set. Subclasses override it and call base to add extras on top.
 */
using UnityEngine;
using Assets.Scripts.Billiards.Modules.Table.Model;

namespace Assets.Scripts.Billiards.Modules.Table.Balls.BallSpawner
{
	public class PrepareBallDecorator : IPrepareBall
	{
		[Inject]
		public IPrepareBall PrepareBallToDecorate {get; set;}

		#region IPrepareBall implementation

		public virtual void PrepareBall (GameObject ballObject, BallModel ballModel)
		{
			if(PrepareBallToDecorate != null)
			{
				PrepareBallToDecorate.PrepareBall(ballObject, ballModel);
			}
		}
		#endregion
	}
}
