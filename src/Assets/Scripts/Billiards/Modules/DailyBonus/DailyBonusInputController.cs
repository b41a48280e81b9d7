/*
 * Turns mouse button 0 input into Pressed, Released, Moving and Tapped events with world-space
 * positions at this object's depth. Update does this each frame while IsEnabled is true. A press
 * records the start screen position. Holding beyond TAP_DELTA world units sends a movement delta
 * every frame. A release sends Released, and also Tapped when the pointer stayed within TAP_DELTA
 * and no UI object is in front.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using System;
	using System.Collections.Generic;
	using Assets.Scripts.Common.Helpers;
	using UnityEngine;

	public class DailyBonusInputController : StrangeBehaviour
	{
		private const float TAP_DELTA = 1f;

		[SerializeField]
		private Camera camera = null;

		[Inject]
		public RaycastedObjectsModel RaycastedObjectsModel{ get; set; }

		public bool IsEnabled { get; set; }

		private bool isPressed;

		private Vector3 startPosition;
		private Vector3 lastPosition;

		public event Action Tapped;
		public event Action<Vector3> Pressed;
		public event Action<Vector3> Released;
		public event Action<Vector3> Moving;

		private float DistanceFromCamera ()
		{
			// This is the z passed to ScreenToWorldPoint, so converted points land on this
			// object's plane.
			return transform.position.z - camera.transform.position.z;
		}

		private Vector3 GetInWorldSpace (Vector2 vectorInScreenSpace)
		{
			return camera.ScreenToWorldPoint (new Vector3 (vectorInScreenSpace.x, vectorInScreenSpace.y, DistanceFromCamera ()));
		}

		private void Update ()
		{
			if (!IsEnabled)
				return;

			Vector3 startWorldPosition = GetInWorldSpace (startPosition);
			Vector3 lastWorldPosition = GetInWorldSpace (lastPosition);

			Vector3 currentWorldPosition = GetInWorldSpace (Input.mousePosition);

			if (camera)
			{
				if (Input.GetMouseButtonUp (0))
				{
					if (isPressed)
					{
						if (Released != null)
							Released (currentWorldPosition);

						// A release that moved farther than TAP_DELTA still fires Released but not
						// Tapped. For example, a 0.5 unit drift counts as a tap, while 1.5 does
						// not.
						if (Tapped != null && !IsPointerOverUIObject () && Vector2.Distance (startWorldPosition, currentWorldPosition) <= TAP_DELTA)
							Tapped ();
					}

					isPressed = false;
				} else if (Input.GetMouseButtonDown (0))
				{
					startPosition = Input.mousePosition;

					if (Pressed != null)
						Pressed (currentWorldPosition);

					isPressed = true;
				} else if (Input.GetMouseButton (0))
				{
					if (isPressed && Moving != null && Vector2.Distance (startWorldPosition, currentWorldPosition) > TAP_DELTA)
					{
						// The delta is last minus current, the opposite of the pointer's motion.
						// Adding it to the camera x makes the view follow the finger.
						Vector3 movingDelta = lastWorldPosition - currentWorldPosition;
						Moving (movingDelta);
					}
				}
			}

			// Recorded on every enabled frame, so lastPosition holds the previous frame's pointer
			// for the movement delta.
			lastPosition = Input.mousePosition;
		}

		private bool IsPointerOverUIObject ()
		{
			List<UnityEngine.EventSystems.RaycastResult> raycastedObjects = RaycastedObjectsModel.RaycastedObjects;
			// Only the first raycast result counts. It blocks a tap only when its z is smaller
			// than this object's.
			return raycastedObjects.Count > 0 && raycastedObjects [0].gameObject.transform.position.z < transform.position.z;
		}
	}
}
