/*
 * Dispatches BeginCollectDailyBonusSignal on its own after five seconds without touch input. Start
 * subscribes to the sibling input controller and arms a DOTween delayed call. A press or tap
 * cancels the pending call, and a release cancels and re-arms it, so the countdown restarts from
 * the last release. OnDestroy kills the tween before unhooking the events.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Common.Helpers;
	using UnityEngine;
	using DG.Tweening;

	public class DailyBonusAutocollectController : StrangeBehaviour
	{
		private const float AUTOCOLLECT_DELAY = 5f;

		private DailyBonusInputController inputController;

		private Tween autocollectCall;

		[Inject]
		public BeginCollectDailyBonusSignal BeginCollectDailyBonusSignal{ get; set; }

		protected override void Start ()
		{
			base.Start ();

			inputController = GetComponent<DailyBonusInputController> ();

			if (inputController != null)
			{
				inputController.Pressed += OnPressed;
				inputController.Released += OnReleased;
				inputController.Tapped += OnTapped;
			}

			// The timer starts even when no input controller was found. In that case nothing can
			// cancel it before it fires.
			SetupAutoCollect ();
		}

		protected override void OnDestroy ()
		{
			// Killing first stops a pending call from dispatching after this object is gone.
			KillAutoCollect ();

			if (inputController != null)
			{
				inputController.Pressed -= OnPressed;
				inputController.Released -= OnReleased;
				inputController.Tapped -= OnTapped;
			}

			base.OnDestroy ();
		}

		private void OnTapped ()
		{
			KillAutoCollect ();
		}

		private void OnPressed (Vector3 position)
		{
			KillAutoCollect ();
		}

		private void OnReleased (Vector3 position)
		{
			KillAutoCollect ();
			SetupAutoCollect ();
		}

		private void KillAutoCollect ()
		{
			// The null check lets this run several times in a row, as when a release kills the
			// timer and re-arms it.
			if (autocollectCall != null)
			{
				autocollectCall.Kill ();
				autocollectCall = null;
			}
		}

		private void SetupAutoCollect ()
		{
			// Assigning overwrites the reference without killing the old tween, so callers kill
			// first.
			autocollectCall = DOVirtual.DelayedCall (AUTOCOLLECT_DELAY, () =>
			{
				BeginCollectDailyBonusSignal.Dispatch ();
			});
		}
	}
}
