/*
 * Contract that tests a Vector3 against a droppable area and returns a valid position from a
 * current point and a destination.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls {

	public interface IDragArea {

		bool IsWithinDropableArea (Vector3 position);

		Vector3 GetMinimumValidPosition (Vector3 currentPos, Vector3 destination);
	}

}
