/*
 * Coin-bonus button. On every server tick while the app is in the lobby, it shows the time left as
 * mm:ss with a progress bar filling toward ready. Once the remaining time reaches zero it becomes
 * interactable and shows the collect label. A click disables it and dispatches the click signal.
 * When the claimed signal arrives, it plays an emptying animation and requests a coin-flight
 * animation from the coin image's screen position. Listeners are removed in OnDestroy only if the
 * component was registered with the context.
 */
using System;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.TextFormaters;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using Object = System.Object;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons
{
    public class ClaimBonusCoinsButton : StrangeBehaviour
    {
        [SerializeField]
        private VocabularyTextSetter buttonText;

        [SerializeField]
        private UnityEngine.UI.Image progressBar;

        [SerializeField]
        private UnityEngine.UI.Image coinImage;

        private string collectText;

        private UnityEngine.UI.Button button;

        private Canvas canvas;

        /// <summary>
        /// True while the emptying tween runs; tick updates are skipped during that time so they
        /// don't overwrite the animated text.
        /// </summary>
        private bool isAnimating;

        private float emptyingAnimationTime;
        private float coinAnimationTime;
        private int coinsToAnimateCount;

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public ServerTimeModel ServerTimeModel { get; set; }

        [Inject]
        public ClaimBonusCoinsClickedSignal buttonClickedSignal { get; set; }

	    [Inject]
	    public BonusConfigModel BonusConfigModel { get; set; }

		[Inject]
		public GamechipsBonusClaimedSignal BonusClaimedSignal { get; set; }

	    [Inject]
	    public GamechipsBonusAnimationSignal GamechipsBonusAnimationSignal { get; set; }

	    [Inject]
	    public AppStateModel AppStateModel { get; set; }

		protected override void Start()
		{
			base.Start();

			emptyingAnimationTime = 1f;
			coinAnimationTime = 0.5f;
			coinsToAnimateCount = 4;

			button = GetComponent<UnityEngine.UI.Button>();
            button.interactable = false;
            collectText = "IDS_COLLECT_COINS";
            buttonText.TextFormater = new ToUpperFormater();

            BonusClaimedSignal.AddListener(OnBonusClaimed);
            ServerTimeModel.AddTickListener(OnServerTimeUpdated);

            canvas = this.GetComponentInParent<Canvas>();

            // Applies the current state straight away instead of waiting for the first tick.
            OnServerTimeUpdated();
        }

        private void OnServerTimeUpdated()
        {
	        // Outside the lobby nothing is updated, so the button keeps the last state it showed.
	        if (isAnimating || !AppStateModel.IsInLobby)
	        {
		        return;
	        }

	        long bonusTimeRemaining = GetBonusTimeRemaining();

            SetProgressBar(bonusTimeRemaining);

            if (bonusTimeRemaining > 0)
            {
                button.interactable = false;
                buttonText.IDS = GetFormattedTimeRemaining(bonusTimeRemaining);
            }
            else
            {
                button.interactable = true;
                buttonText.IDS = collectText;
            }
        }

        private long GetBonusTimeRemaining()
        {
            return PlayerGamestateModel.PlayerGameplayModel.CoinBonusTimeRemaining;
        }

        private void SetProgressBar(long timeRemaining)
        {
            progressBar.fillAmount = GetProgressBarFillAmount(timeRemaining);
        }

        private float GetProgressBarFillAmount(long timeRemaining)
        {
            // The fill grows from 0 to 1 as the remaining time drops from CoinsBonusDelay to 0;
            // for example, a delay of 3600 with 900 remaining gives 0.75.
            return (float)(BonusConfigModel.CoinsBonusDelay - timeRemaining)/BonusConfigModel.CoinsBonusDelay;
        }

	    private string GetFormattedTimeRemaining(long timeRemaining)
	    {
		    // Minutes are not capped at 59: 3725 seconds gives 3725/60 = 62 and 3725%60 = 5, shown
		    // as "62:05".
		    string minutes = (timeRemaining/60).ToString("00");
		    string seconds = (timeRemaining%60).ToString("00");
		    return minutes + ":" + seconds;
	    }

        public void OnClick()
        {
            button.interactable = false;
            this.buttonClickedSignal.Dispatch();
        }

        private void OnBonusClaimed()
        {
            AnimateEmptying();
            DispatchAnimationSignal();
        }

		private void AnimateEmptying()
		{
			isAnimating = true;
			long timeRemaining = BonusConfigModel.CoinsBonusDelay;

		    // Over emptyingAnimationTime the bar drains from 1 to 0 while the label counts
		    // timeRemaining up from 0 to CoinsBonusDelay. The starting value set above is replaced
		    // by the first tween update.
		    DOTween.To(x => progressBar.fillAmount = x, 1f, 0f, emptyingAnimationTime);
			DOTween.To(x => timeRemaining = (long)x, 0f, BonusConfigModel.CoinsBonusDelay, emptyingAnimationTime)
				.OnUpdate(() =>
				{
					buttonText.IDS = GetFormattedTimeRemaining(timeRemaining);
				})
				.OnComplete(() =>
				{
					// Only when the tween completes do tick updates resume, which brings back the
					// real remaining time.
					isAnimating = false;
				});
		}

	    private void DispatchAnimationSignal()
	    {
			// The screen point comes from the parent canvas's world camera. The request asks for
			// coinsToAnimateCount (4) coins over coinAnimationTime (0.5 s).
			Vector3 clickedPosition = canvas.worldCamera.WorldToScreenPoint(coinImage.transform.position);
            Vector2 startPosition = clickedPosition;
            BonusAnimationSignalVO signalVO = new BonusAnimationSignalVO(startPosition, coinsToAnimateCount, coinAnimationTime);
            GamechipsBonusAnimationSignal.Dispatch(signalVO);
        }

		protected override void OnDestroy()
		{
			if (registeredWithContext)
			{
				ServerTimeModel.RemoveTickListener(OnServerTimeUpdated);
				BonusClaimedSignal.RemoveListener(OnBonusClaimed);
			}

			base.OnDestroy();
		}
	}
}
