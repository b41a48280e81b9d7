/*
 * At Start, sets the Canvas on this object to render with the serialized camera.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
	public class AttachCamera : MonoBehaviour
	{
		[SerializeField]
		private Camera Camera;

		private Canvas canvas;

		private void Start()
		{
			canvas = GetComponent<Canvas>();
			canvas.worldCamera = Camera;
		}
	}
}
