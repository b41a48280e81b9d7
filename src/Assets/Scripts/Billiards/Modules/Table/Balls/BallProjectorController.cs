/*
 * Each frame, places this object 0.25 units from its parent ball, on the side facing away from the
 * injected light.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls
{
	public class BallProjectorController : StrangeBehaviour
	{
		[Inject("Light")]
		public GameObject Light { get; set; }

		private void Update()
		{
			var lightToBall = transform.parent.position - Light.transform.position;
			transform.position = transform.parent.position + lightToBall.normalized * 0.25f;
		}
	}
}
