/*
 * Moves this object with the mouse, scaled by xSens and ySens, and passes trigger contacts and
 * left clicks to VRInputModule as pointer enter, exit and submit on the touched object.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
	[AddComponentMenu("UI/Extensions/VR Cursor")]
	public class VRCursor : MonoBehaviour {
		public float xSens;
		public float ySens;

		Collider currentCollider;

		void Update () {
			Vector3 pos = new Vector3();
			pos.x = Input.mousePosition.x * xSens;
			// The 1 is subtracted after scaling, so a mouse at the bottom edge gives y = -1.
			pos.y = (Input.mousePosition.y * ySens ) - 1f;
			//lock z to the current position
			pos.z = transform.position.z;
			transform.position = pos;
			VRInputModule.cursorPosition = transform.position;

			if (Input.GetMouseButtonDown(0) && currentCollider)
            {
				VRInputModule.PointerSubmit(currentCollider.gameObject);
			}

		}

		void OnTriggerEnter(Collider other)
		{
			VRInputModule.PointerEnter(other.gameObject);
			currentCollider = other;
		}

		private void OnTriggerExit(Collider other)
		{
			VRInputModule.PointerExit(other.gameObject);
			currentCollider = null;
		}
	}
}
