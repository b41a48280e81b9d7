/*
 * Runs the collect sequence when BeginCollectDailyBonusSignal fires. For an active day that is not
 * NORMAL, it disables input and opens the suitcase screen 0.3 seconds later. For a NORMAL day, it
 * requests collection and waits for ProgressiveBonusCollectedSignal. It then disables input,
 * slides the camera sideways to the active day's ticket and plays the reward, and five seconds
 * later it hides the tickets and closes the top window. Every tween targets this component, so
 * OnDestroy can kill them all together.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using System.Collections.Generic;
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Billiards.App.WindowManager;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using Assets.Scripts.Common.Helpers;
	using UnityEngine;
	using DG.Tweening;

	public class DailyBonusCollectController : StrangeBehaviour
	{
		private const float CENTER_ANIMATION_DURATION = 0.5f;

		[SerializeField]
		private Camera camera = null;

		[Inject]
		public DailyBonusModel DailyBonusModel{ get; set; }

		[Inject]
		public BeginCollectDailyBonusSignal BeginCollectDailyBonusSignal{ get; set; }

		[Inject]
		public CloseTopWindowSignal CloseTopWindowSignal{ get; set; }

		[Inject]
		public ShowDailyBonusSuitcaseScreenSignal ShowDailyBonusSuitcaseScreenSignal{ get; set; }

		[Inject]
		public PlayNormalDailyBonusRewardSignal PlayNormalDailyBonusRewardSignal{ get; set; }

		[Inject]
		public ProgressiveBonusCollectedSignal ProgressiveBonusCollectedSignal{ get; set; }

		[Inject]
		public CollectProgressiveBonusSignal CollectProgressiveBonusSignal{ get; set; }

		[Inject]
		public HideDailyBonusTicketsSignal HideDailyBonusTicketsSignal{ get; set; }

		private List<GameObject> ticketsList;

		protected override void Start ()
		{
			base.Start ();
			// Tickets are indexed by ActiveDay, the same index used for
			// DailyBonusModel.DailyBonusDays, so the two lists must be in the same order.
			ticketsList = GetComponent<DailyBonusTicketsList> ().Tickets; 
			BeginCollectDailyBonusSignal.AddListener (OnCollectBonusBegin);
		}

		protected override void OnDestroy ()
		{
			// Passing false kills without completing, so OnComplete callbacks such as
			// OnCameraCentered do not run.
			DOTween.Kill (this, false);

			if (BeginCollectDailyBonusSignal != null)
			{
				BeginCollectDailyBonusSignal.RemoveListener (OnCollectBonusBegin);
				ProgressiveBonusCollectedSignal.RemoveListener (OnProgressiveBonusCollected);
			}

			base.OnDestroy ();
		}

		private void OnCollectBonusBegin ()
		{

			// ActiveDay indexes DailyBonusDays directly, so it is zero-based here.
			if (DailyBonusModel.DailyBonusDays [DailyBonusModel.ActiveDay].Type != DailyBonusDayType.NORMAL)
			{
				DisableInput ();

				DOVirtual.DelayedCall (0.3f, () =>					
				{
					ShowDailyBonusSuitcaseScreenSignal.Dispatch ();
				}).SetTarget (this);
			} else
			{
				// AddOnce hears only the next dispatch. It is registered before the request is
				// sent, so a reply dispatched during CollectProgressiveBonusSignal is still heard.
				ProgressiveBonusCollectedSignal.AddOnce (OnProgressiveBonusCollected);
				CollectProgressiveBonusSignal.Dispatch ();
			}
		}

		private void OnProgressiveBonusCollected (List<IDailyBonusReward> rewards)
		{
			DisableInput ();

			CenterCameraOnActiveElement ();

		}

		private void CenterCameraOnActiveElement ()
		{
			// Without a camera the sequence stops here: OnCameraCentered never runs, so no reward
			// plays and the window stays open.
			if (camera != null)
			{
				Transform cardTransform = ticketsList [DailyBonusModel.ActiveDay].transform;
				// Only x changes; the camera keeps its height and depth.
				Vector3 position = new Vector3 (cardTransform.position.x, camera.transform.position.y, camera.transform.position.z);

				camera.transform.DOMove (position, CENTER_ANIMATION_DURATION)
					.SetEase (Ease.InOutSine)
					.OnComplete (OnCameraCentered)
					.SetTarget (this);			
			}
		}

		private void OnCameraCentered ()
		{
			PlayNormalDailyBonusRewardSignal.Dispatch ();
			DOVirtual.DelayedCall (5f, SendHideTicketsSignal).SetTarget (this);
		}

		private void SendHideTicketsSignal ()
		{
			HideDailyBonusTicketsSignal.Dispatch ();
			CloseTopWindowSignal.Dispatch ();
		}

		private void DisableInput ()
		{
			// The input controller is looked up on each call, and the sibling component is
			// expected to exist.
			DailyBonusInputController inputController = GetComponent<DailyBonusInputController> ();
			inputController.IsEnabled = false;
		}
	}
}
