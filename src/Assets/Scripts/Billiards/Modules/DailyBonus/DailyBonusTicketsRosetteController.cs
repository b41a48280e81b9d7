/*
 * Drives the rosette over the active ticket, but only when today's day is NORMAL. In that case it
 * starts scaled to zero on x and y and shows the formatted coin reward. It then subscribes to the
 * play signal, which moves it above the active ticket and grows it, and to the hide signal, which
 * fades it out. For other day types no listeners are added, and the rosette keeps its scene scale
 * and text.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
	using UnityEngine;
	using DG.Tweening;
	using System;

	using Assets.Scripts.Common.Helpers;
	using Assets.Scripts.Billiards.App.Signals;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;


	// This component holds the behaviour for the DailyBonus main sprite - the "Rosette"
	public class DailyBonusTicketsRosetteController : StrangeBehaviour
	{
		[SerializeField]
		private DailyBonusTicketsList ticketList;

		[SerializeField]
		private TextMesh valueText;

		[Inject]
		public PlayNormalDailyBonusRewardSignal PlayNormalDailyBonusRewardSignal { get; set; }

		[Inject]
		public HideDailyBonusTicketsSignal HideDailyBonusTicketsSignal { get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel { get; set; }

		protected override void Start()
		{
			base.Start();

			// Any day type other than NORMAL skips the rosette setup and the signal subscriptions.
			if (this.DailyBonusModel.DailyBonusDays[this.DailyBonusModel.ActiveDay].Type == DailyBonusDayType.NORMAL)
			{
				this.InitRosette();
				this.InitValueText();

				this.PlayNormalDailyBonusRewardSignal.AddListener(this.ShowRosette);
				this.HideDailyBonusTicketsSignal.AddListener(this.HideRosette);
			}
		}

		protected override void OnDestroy()
		{
			// Kills every tween tagged with this component; each tween started here uses
			// SetTarget(this).
			DOTween.Kill(this);

			this.HideDailyBonusTicketsSignal.RemoveListener(this.HideRosette);
			this.PlayNormalDailyBonusRewardSignal.RemoveListener(this.ShowRosette);

			base.OnDestroy();
		}

		private void InitRosette()
		{
			// Hide the rosette so it's scaling starts at 0
			this.transform.localScale = new Vector3(0, 0, this.transform.localScale.z);
        }

		private void InitValueText()
		{
			var renderer = this.valueText.GetComponent<MeshRenderer>();
			// Sorting order 4 draws the value above the ticket texts, which use order 2.
			renderer.sortingOrder = 4;
			
			this.valueText.text = this.GetRewardValue();
		}

		public string GetRewardValue()
		{
			var bonusDay = this.DailyBonusModel.DailyBonusDays[this.DailyBonusModel.ActiveDay];
			// Reads only the first GUARANTEED reward, so that list must exist for the active day
			// and hold at least one entry.
			var guaranteedReward = bonusDay.Rewards[DailyBonusRewardTypes.GUARANTEED][0];

			if (guaranteedReward.Item == DailyBonusRewardItemType.COINS)
			{
				// Coin quantities are formatted for display; any other item type gives an empty
				// string.
				return GamechipsHelpers.RealGamechipsWithFormat(guaranteedReward.Quantity);
			}
			else
			{
				return string.Empty;
			}
		}

		private void SetupRosette()
		{
			var ticket = this.ticketList.Tickets[this.DailyBonusModel.ActiveDay];
			var ticketPos = ticket.transform.position;

			// Only x is taken from the ticket, so the rosette keeps its own height and depth.
			this.transform.position = new Vector3(ticketPos.x, this.transform.position.y, this.transform.position.z);
		}

		private void ShowRosette()
		{
			this.SetupRosette();

			this.PlayGrowAnimation();
		}

		private void PlayGrowAnimation()
		{
			// Animate it to get to its original scale
			this.transform.DOScale(new Vector3(1, 1, this.transform.localScale.z), 0.6f).SetEase(Ease.OutBack).SetTarget(this);
		}

		private void HideRosette()
		{
			foreach (var item in this.GetComponentsInChildren<SpriteRenderer>())
			{
				item.DOFade(0, 0.5f).SetTarget(this);
			}

			// The text mesh has no DOFade, so its colour alpha is tweened to 0 over the same 0.5 s
			// as the sprites.
			DOTween.ToAlpha(() => this.valueText.color, x => this.valueText.color = x, 0, 0.5f).SetTarget(this);
        }
	}
}
