/*
 * Mirrors a pooled ball model onto its transform: model X and Y become local x and negated y, and
 * the model's orientation matrix rotates a child object. While the table is simulating, Update
 * syncs every frame, lowers balls in the bottom hole area to the under-table depth, and moves
 * eliminated balls off-screen while dispatching the pocketed signal. Signal listening lasts from
 * StartAfterPool until OnReturnToPool.
 */
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls
{
	public class BallController : StrangeBehaviour, IBindable, IPoolableBehaviour
	{
		[SerializeField]
		private GameObject toRotate;

		private BallModel model;

		private float overTableZ;
		private float underTableZ;

		public GameObject ToRotate
		{
			get
			{
				return toRotate;
			}
		}

		public BallModel Model
		{
			get
			{
				return model;
			}
			set
			{
				// Setting a model turns the component on and moves the view to the model at once.
				enabled = true;

				model = value;
				setPosition();
				setRotation();
			}
		}

		public float OverTableZ
		{
			get
			{
				return overTableZ;
			}
		}

		public float UnderTableZ
		{
			get
			{
				return underTableZ;
			}
		}

		[Inject]
		public BallPocketedSignal BallPocketed { get; set; }

		[Inject]
		public BallMovedToTableSignal BallMovedToTable { get; set; }

		[Inject]
		public PositionBallSignal PositionBall { get; set; }

		[Inject]
		public ResetSignal ResetSignal { get; set; }
		
		[Inject]
		public StateInTable StateInTable { get; set; }

		[Inject]
		public SoundSystem SoundSystem { get; set; }

		public void StartAfterPool()
		{
			overTableZ = 0f;
			// Z is the ball's depth: 0 is used on the table and 0.2 for balls in the bottom hole
			// area.
			underTableZ = 0.2f;

			ResetSignal.AddListener(OnResetSignal);
			PositionBall.AddListener(OnPositionBall);
		}

		public void OnReturnToPool()
		{
			ResetSignal.RemoveListener(OnResetSignal);
			PositionBall.RemoveListener(OnPositionBall);
		}

		private void OnResetSignal()
		{
			// Balls that are not eliminated return to table depth; those not under the table are
			// re-enabled and moved back to the model.
			if (!Model.IsEliminated)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, overTableZ);
			}

			if (!Model.IsUnderTable)
			{
				enabled = true;
				setPosition();
				setRotation();
			}
		}


		private void OnPositionBall(int ballId, Vector2 position, string rawPosition)
		{
			if (ballId == model.Id)
			{
				// Changing the raw position makes the transform jump, so the old position is
				// saved, the new one read, and the ball restored and tweened there over 0.4 s.
				var viewPosition = transform.position;
				model.RawPosition = rawPosition;
				setPosition();
				var newViewPosition = transform.position;
				transform.position = viewPosition;
				transform.DOMove(newViewPosition, 0.4f);
			}
		}

		public void Update()
		{
			if (StateInTable.TableState == TableStates.Simulation && model != null)
			{
				if (!Model.IsEliminated)
				{
					setPosition();
					setRotation();
				}
				
				if (Model.IsInHoleAreaBottom)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, underTableZ);
				}
				
				// This runs on every simulation frame the ball stays eliminated, so listeners get
				// the pocketed signal each frame; x 10000 keeps the ball out of view.
				if (Model.IsEliminated)
				{
					transform.localPosition = new Vector3(10000, transform.localPosition.y, transform.localPosition.z);
					BallPocketed.Dispatch(this);

				}
			}
		}

		public void ReturnBallToTable(bool setInCenter = true)
		{
			// With setInCenter false, the view keeps its current x and y until the next sync.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, overTableZ);
			Model.move_ball_to_table();

			if (setInCenter)
			{
				setPosition();
				setRotation();
			}
			enabled = true;

			if (BallMovedToTable != null)
			{
				BallMovedToTable.Dispatch(this);
			}
		}

		public void setPosition()
		{
			// For example, model (0.5, 0.3) becomes local (0.5, -0.3) at the current depth.
			transform.localPosition = new Vector3((float)Model.X, (float)-Model.Y, transform.localPosition.z);
		}

		public void SetViewPosition()
		{
			// Reverses setPosition: local (0.5, -0.3) is stored in the model as (0.5, 0.3).
			Model.Position = new Vector2(transform.localPosition.x, -transform.localPosition.y);
		}

		public Vector3 getViewPosition()
		{
			// TransformVector applies the parent's rotation and scale but not its translation.
			return transform.parent.TransformVector(new Vector3((float)Model.X, (float)-Model.Y, transform.localPosition.z));
		}

		private void setRotation()
		{
			Model.UpdateRotation();

			// Entry (row r, column c) takes component (c, r), so the matrix is the transpose of
			// the model's indexing.
			Matrix4x4 matrix = new Matrix4x4();
			matrix.m00 = Model.GetOrientationComponent(0, 0);
			matrix.m01 = Model.GetOrientationComponent(1, 0);
			matrix.m02 = Model.GetOrientationComponent(2, 0);
			matrix.m10 = Model.GetOrientationComponent(0, 1);
			matrix.m11 = Model.GetOrientationComponent(1, 1);
			matrix.m12 = Model.GetOrientationComponent(2, 1);
			matrix.m20 = Model.GetOrientationComponent(0, 2);
			matrix.m21 = Model.GetOrientationComponent(1, 2);
			matrix.m22 = Model.GetOrientationComponent(2, 2);

			var q = QuaternionFromMatrix(matrix);
			var eulerRotation = q.eulerAngles;
			toRotate.transform.eulerAngles = Vector3.zero;
			// The rotation starts from zero every time; negating y and z matches the flipped y
			// axis used for position.
			toRotate.transform.Rotate(eulerRotation.x, -eulerRotation.y, -eulerRotation.z);
		}

		private Quaternion QuaternionFromMatrix(Matrix4x4 m)
		{
			// Column 2 is used as forward and column 1 as up; column 0 is not read.
			return Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
		}
	}
}
