/*
 * Moves the next-ball indicator between a shown and a hidden height, and across to the side of
 * whoever holds the turn. Init measures the positions once from the indicator's layout, places it
 * hidden on the correct side, and animates it in. On each turn-start signal where the turn owner
 * changed, it slides to the hidden height, jumps to the other side, and slides back.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table
{
	public class BallSelectContainer : StrangeBehaviour
	{
		private const float ANIMATION_TIME = .5f;

		[SerializeField]
		private RectTransform nextBallIndicator;

		private float hiddenPosition;
		private float shownPosition;
		private float currentPlayerPosition;
		private float opponentPosition;
		private bool wasMyTurn;

		[Inject]
		public InputEnabledModel InputEnabledModel { get; set; }

		[Inject]
		public TableModel TableModel { get; set; }

		[Inject]
		public StartTurnSignal ChangePlayerTurnSignal { get; set; }

		[PostConstruct]
		public void Init()
		{
			ChangePlayerTurnSignal.AddListener(OnTurnChanged);
			CalculateIndicatorPositions();
			SetIndicatorInitialPosition();
			// Seeding wasMyTurn here means the first turn signal animates only if the turn really
			// changes hands.
			wasMyTurn = TableModel.IsMyTurn();
			ShowBallIndicator();
		}

		protected override void OnDestroy()
		{
			if (ChangePlayerTurnSignal != null)
			{
				ChangePlayerTurnSignal.RemoveListener(OnTurnChanged);
			}
			base.OnDestroy();
		}

		private void CalculateIndicatorPositions()
		{
			// The hidden y sits one indicator height above the shown y: shown y 20 with height 60
			// gives hidden y 80.
			hiddenPosition = nextBallIndicator.anchoredPosition.y + nextBallIndicator.rect.height;
			shownPosition = nextBallIndicator.anchoredPosition.y;
			currentPlayerPosition = nextBallIndicator.anchoredPosition.x;
			// The opponent x mirrors the player x across the container width: a width of 800 with
			// a player x of 100 gives 700.
			opponentPosition = GetComponent<RectTransform>().rect.width - currentPlayerPosition;
		}

		private void SetIndicatorInitialPosition()
		{
			var pos = nextBallIndicator.anchoredPosition;
			pos.x = GetIndicatorDesiredXPosition();
			pos.y = hiddenPosition;
			nextBallIndicator.anchoredPosition = pos;
		}

		private void OnTurnChanged(int id)
		{
			// A signal that keeps the same player's turn leaves the indicator where it is.
			if (wasMyTurn != TableModel.IsMyTurn())
			{
				HideBallIndicator();
			}
			wasMyTurn = TableModel.IsMyTurn();
		}

		private void HideBallIndicator()
		{
			// Killing the current tween stops a running show animation, so two tweens never drive
			// y at once.
			nextBallIndicator.DOKill();
			nextBallIndicator.DOAnchorPosY(hiddenPosition, ANIMATION_TIME).OnComplete(OnHideComplete);
		}

		private void OnHideComplete()
		{
			SetIndicatorX(GetIndicatorDesiredXPosition());
			ShowBallIndicator();
		}

		private void SetIndicatorX(float x)
		{
			var pos = nextBallIndicator.anchoredPosition;
			pos.x = x;
			nextBallIndicator.anchoredPosition = pos;
		}

		private void ShowBallIndicator()
		{
			nextBallIndicator.DOKill();
			nextBallIndicator.DOAnchorPosY(shownPosition, ANIMATION_TIME);
		}

		private float GetIndicatorDesiredXPosition()
		{
			return TableModel.IsMyTurn() ? currentPlayerPosition : opponentPosition;
		}
	}
}
