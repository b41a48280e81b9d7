/*
 * Starts bonus collection when the player taps. It listens to the sibling
 * DailyBonusInputController's Tapped event and dispatches BeginCollectDailyBonusSignal, the same
 * signal the autocollect timer sends.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Common.Helpers;
	using UnityEngine;

	public class DailyBonusTapController : StrangeBehaviour
	{
		private DailyBonusInputController inputController;

		[Inject]
		public BeginCollectDailyBonusSignal BeginCollectDailyBonusSignal{ get; set; }

		protected override void Start ()
		{
			base.Start ();

			inputController = GetComponent<DailyBonusInputController> ();

			if (inputController != null)
				inputController.Tapped += OnTapped;
		}

		protected override void OnDestroy ()
		{
			// Unsubscribing stops the input controller from calling into a destroyed component.
			if (inputController != null)
				inputController.Tapped -= OnTapped;

			base.OnDestroy ();
		}

		private void OnTapped ()
		{
			BeginCollectDailyBonusSignal.Dispatch ();
		}
	}
}
