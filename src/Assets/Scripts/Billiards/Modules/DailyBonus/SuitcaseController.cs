/*
 * Opens the progressive bonus suitcase and presents its rewards one at a time. A click dispatches
 * SuitcaseClickedSignal, which disables the button once, then waits once for
 * ProgressiveBonusCollectedSignal and dispatches the collect signal. The collected rewards go into
 * a queue, and each shown reward's OnStashed event calls ManageNextReward, which chains through
 * the queue. When the queue becomes empty, all windows close 4 s later.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using System.Collections.Generic;
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using Assets.Scripts.Common.Helpers;
	using DG.Tweening;
	using UnityEngine;
	using UnityEngine.UI;

	public class SuitcaseController : StrangeBehaviour 
	{
		[Inject]
		public SuitcaseClickedSignal SuitcaseClickedSignal { get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		[Inject]
		public strange.extensions.injector.api.IInjector Injector { get; set; }

		[Inject]
		public CollectProgressiveBonusSignal CollectProgressiveBonusSignal { get; set; }	

		[Inject]
		public ProgressiveBonusCollectedSignal ProgressiveBonusCollectedSignal { get; set;}

		[Inject]
		public CloseAllWindowsSignal CloseAllWindowsSignal { get; set; }

		[SerializeField]
		private Image opened;

		[SerializeField]
		private GameObject particleEffect;

		[SerializeField]
		private GameObject ScratchcardsReward;

		[SerializeField]
		private GameObject GamechipsReward;

		[SerializeField]
		private RectTransform StashPoint;

		private Image image;

		/// <summary>
		/// Filled by OnProgressiveBonusCollected and drained by ManageNextReward, once for the
		/// first reward and then once on each stash callback.
		/// </summary>
		private Queue<IDailyBonusReward> rewardsToShow = new Queue<IDailyBonusReward>();

		protected override void Start()
		{
			base.Start();
			this.image = base.GetComponent<Image>();
			// AddOnce means the button is disabled on the first click only.
			this.SuitcaseClickedSignal.AddOnce(this.OnClickedSignal);
		}

		public void OnClick()
		{
			this.SuitcaseClickedSignal.Dispatch();

			// The one-time listener is attached before the dispatch, so a collected signal sent
			// during that dispatch still reaches it.
			this.ProgressiveBonusCollectedSignal.AddOnce(this.OnProgressiveBonusCollected);
			this.CollectProgressiveBonusSignal.Dispatch();
		}

		private void OnProgressiveBonusCollected(List<IDailyBonusReward> rewards)
		{
			foreach (var reward in rewards)
			{
				this.rewardsToShow.Enqueue(reward);
			}

			this.AnimateClaiming();
		}

		private void AnimateClaiming()
		{
			// The first reward appears at the same moment the suitcase starts to open.
			this.ManageNextReward();
			this.AnimateOpen();
		}

		private void ScheduleClosingWindow()
		{
			DOVirtual.DelayedCall(4, () => this.CloseAllWindowsSignal.Dispatch());
		}

		private void AnimateOpen()
		{
			// Cross-fades the closed image out and the opened image in over 0.5 s.
			this.image.DOFade(0, 0.5f);
			this.opened.DOFade(1, 0.5f);
		}

		private void ManageNextReward()
		{
			var next = this.rewardsToShow.Dequeue();

			if (next != null)
			{
				this.ShowNextReward(next);
			}

			// Enqueing won't prevent animations from firing up
			if (this.rewardsToShow.Count == 0)
			{
				this.ScheduleClosingWindow();
			}
		}

		private void ShowNextReward(IDailyBonusReward reward)
		{
			// The particle effect is parented under the suitcase with worldPositionStays false, so
			// it keeps its local transform relative to the suitcase.
			Object.Instantiate(this.particleEffect).transform.SetParent(this.transform, false);

			var rewardItem = this.GetRewardItem(reward.Item);
			// The reward item sits beside the suitcase under the same parent and starts at the
			// suitcase's position.
			rewardItem.transform.SetParent(this.transform.parent, false);
			rewardItem.transform.position = this.transform.position;

			var controller = rewardItem.GetComponent<SuitcaseRewardController>();
			controller.StashPoint = this.StashPoint;
			// When this reward is stashed, the next queued reward is shown.
			controller.OnStashed += this.ManageNextReward;
			// Coin quantities are converted with RealGamechipsValue and truncated to int; scratch
			// quantities pass through unchanged.
			controller.Quantity = reward.Item == DailyBonusRewardItemType.COINS ? (int)reward.Quantity.RealGamechipsValue() : reward.Quantity;
			// This is true only while more rewards are still waiting in the queue.
			controller.ShouldBeStashed = this.rewardsToShow.Count > 0;
		}

		private void OnClickedSignal()
		{
			this.GetComponent<Button>().enabled = false;
		}

		private GameObject GetRewardItem(DailyBonusRewardItemType itemType)
		{
			return this.GetRewardPrefab(itemType).InstantiateWithSubPrefabs(this.Injector);
		}

		private GameObject GetRewardPrefab(DailyBonusRewardItemType itemType)
		{
			// COINS maps to the gamechips prefab and SCRATCHES to the scratchcards prefab; any
			// other item type gives null.
			switch (itemType)
			{
				case DailyBonusRewardItemType.COINS: return this.GamechipsReward;
				case DailyBonusRewardItemType.SCRATCHES: return this.ScratchcardsReward;
				default: return null;
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Passing false kills the fade tweens without completing them.
			DOTween.Kill (this.image, false);
			DOTween.Kill (this.opened, false);
		}
	}
}
