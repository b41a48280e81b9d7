/*
 * Scrolls the camera sideways over the ticket row using drag events from
 * DailyBonusInputController. While dragging, OnMoving shifts the camera by the delta, damps the
 * motion outside the BoxCollider2D bounds and records a speed. After release, Update springs the
 * camera back into bounds, snaps it to the nearest ticket when slow, or lets it coast with
 * decaying speed. These steps share moveSpeed and globalDestinationToSnap, and a press or release
 * clears the snap target so the next snap recomputes it.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using System.Collections.Generic;
	using Assets.Scripts.Common.Helpers;
	using UnityEngine;

	public class DailyBonusScrollController : StrangeBehaviour
	{
		private const float SNAP_TIME = 0.2f;
		private const float SNAP_SPEED = 5f;

		[SerializeField]
		private Camera camera = null;

		private DailyBonusInputController inputController;
		private DailyBonusTicketsList ticketsList;

		private bool isMoving = false;
		private float moveSpeed = 0f;

		private float prevDifference;

		private BoxCollider2D ticketsBounds;

		/// <summary>
		/// Null means no target has been chosen yet; HandleSnapping fills it from the nearest
		/// ticket.
		/// </summary>
		private float? globalDestinationToSnap;

		protected override void Start ()
		{
			base.Start ();

			inputController = GetComponent<DailyBonusInputController> ();
			ticketsList = GetComponent<DailyBonusTicketsList> ();

			ticketsBounds = GetComponent<BoxCollider2D> ();

			// Events are hooked only when a camera is present, since every handler moves it.
			if (inputController != null && camera != null)
			{
				inputController.Pressed += OnPressed;
				inputController.Released += OnReleased;
				inputController.Moving += OnMoving;
			}
		}

		protected override void OnDestroy ()
		{
			if (inputController != null)
			{
				inputController.Pressed -= OnPressed;
				inputController.Released -= OnReleased;
				inputController.Moving -= OnMoving;
			}

			base.OnDestroy ();
		}

		private void OnPressed (Vector3 pressedPosition)
		{
			isMoving = false;
			moveSpeed = 0f;

			globalDestinationToSnap = null;
		}

		private void OnReleased (Vector3 releasedPosition)
		{
			isMoving = false;

			globalDestinationToSnap = null;
		}

		private void OnMoving (Vector3 movingDelta)
		{
			float x = camera.transform.position.x + movingDelta.x;
			camera.transform.position = new Vector3 (x, camera.transform.position.y, camera.transform.position.z);

			if (ticketsBounds != null && !IsCameraInBounds ())
			{
				// Outside the bounds, the rubber delta takes part of the move back, so the
				// overshoot grows more slowly than the drag.
				x = camera.transform.position.x - RubberDelta (movingDelta.x, camera.orthographicSize * camera.aspect * 2);
				camera.transform.position = new Vector3 (x, camera.transform.position.y, camera.transform.position.z);
			}

			// Speed is in world units per second and keeps the delta's sign; it drives coasting
			// after release.
			moveSpeed = movingDelta.x / Time.smoothDeltaTime;

			isMoving = true;
		}



		public void Update ()
		{
			if (!inputController.IsEnabled)
				return;

			if (!isMoving && ticketsBounds != null)
			{
				// Springing back into bounds wins over snapping, and snapping wins over coasting.
				// Snapping runs while speed is below SNAP_SPEED and the camera is unaimed or more
				// than 0.25 units from the target. Otherwise, speed above 0.1 coasts, and anything
				// slower leaves the camera still.
				if (!IsCameraInBounds ())
				{
					HandleBanding ();
				} else if (Mathf.Abs (moveSpeed) < SNAP_SPEED && (!globalDestinationToSnap.HasValue || Mathf.Abs (globalDestinationToSnap.Value - camera.transform.position.x) > 0.25f))
				{
					HandleSnapping ();
				} else if (Mathf.Abs (moveSpeed) > 0.1f)
				{
					HandleMoving ();
				}
			}
		}

		private void HandleBanding ()
		{
			float x;
			if (camera.transform.position.x < ticketsBounds.bounds.min.x)
			{
				// SmoothDamp updates moveSpeed by ref, so the speed left after springing back
				// carries into the next branch.
				x = Mathf.SmoothDamp (camera.transform.position.x, ticketsBounds.bounds.min.x, ref moveSpeed, SNAP_TIME);
			} else
			{
				x = Mathf.SmoothDamp (camera.transform.position.x, ticketsBounds.bounds.max.x, ref moveSpeed, SNAP_TIME);
			}
			camera.transform.position = new Vector3 (x, camera.transform.position.y, camera.transform.position.z);			
		}

		private void HandleSnapping ()
		{
			if (!globalDestinationToSnap.HasValue)
			{
				CalculateClosestElement ();
			}

			float x = Mathf.SmoothDamp (camera.transform.position.x, globalDestinationToSnap.Value, ref moveSpeed, SNAP_TIME);
			camera.transform.position = new Vector3 (x, camera.transform.position.y, camera.transform.position.z);
		}


		private void HandleMoving ()
		{
			// Speed loses three times its value per second. For example, 10 units per second over
			// a 0.02 second step becomes 9.4.
			moveSpeed -= moveSpeed * 3f * Time.smoothDeltaTime;
			float x = camera.transform.position.x + moveSpeed * Time.smoothDeltaTime;
			camera.transform.position = new Vector3 (x, camera.transform.position.y, camera.transform.position.z);
		}

		private bool IsCameraInBounds ()
		{
			return camera.transform.position.x >= ticketsBounds.bounds.min.x &&
			camera.transform.position.x <= ticketsBounds.bounds.max.x;
		}

		private float RubberDelta (float overStretching, float viewSize)
		{
			// The result nears viewSize as the input grows. For example, 1 with a viewSize of 10
			// gives (1 - 1/1.055) * 10 ≈ 0.52.
			return (1f - (1f / (Mathf.Abs (overStretching) * 0.55f / viewSize + 1f))) * viewSize * Mathf.Sign (overStretching);
		}

		private void CalculateClosestElement ()
		{
			// This falls back to the current x, so without a ticket list the snap target is where
			// the camera already is.
			globalDestinationToSnap = camera.transform.position.x;

			if (ticketsList != null)
			{
				float currentXPosition = camera.transform.position.x;
				List<GameObject> cards = ticketsList.Tickets;
				// Index 0 is read without a check, so the list needs at least one ticket. On a tie
				// the earlier ticket is kept.
				float closestPosition = cards [0].transform.position.x;

				for (int i = 1; i < cards.Count; i++)
				{
					if (Mathf.Abs (currentXPosition - cards [i].transform.position.x) < Mathf.Abs (currentXPosition - closestPosition))
					{
						closestPosition = cards [i].transform.position.x;
					}
				}

				globalDestinationToSnap = closestPosition;
			}
		}
	}
}
