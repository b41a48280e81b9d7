/*
 * Returns line points as a List of Vector3.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Scripts.Common.Helpers {

	public interface ILinePointsHolder {

		List<Vector3> GetPoints ();
	}
}
