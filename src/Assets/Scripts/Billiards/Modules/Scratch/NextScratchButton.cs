/*
 * Labels and drives the button that moves to the next scratch card. The label switches to the next
 * text when the reward changes or a card is awarded. A click only dispatches NextScratchSignal
 * after the current card has been awarded. Both subscriptions made in Start are removed in
 * OnDestroy.
 */
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using Assets.Scripts.Billiards.Modules.Shop;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Models;
using UnityEngine.Purchasing.MiniJSON;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class NextScratchButton : StrangeBehaviour
    {

        [Inject] public ScratchModel ScratchModel { get; set; }

        [Inject] public NextScratchSignal NextScratchSignal { get; set; }
        [Inject] public IVocabularyService VocabularyService { get; set; }
        [Inject] public ScratchcardAwardedSignal ScratchcardAwardedSignal { get; set; }
        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [SerializeField] private Text label;

        protected override void Start()
        {
            base.Start();

            ScratchModel.CurrentReward.ParametrizedValueChanged += OnRewardChanged;
            ScratchcardAwardedSignal.AddListener(OnScratchcardAwarded);
            UpdateLabel();
        }

        private void OnRewardChanged(NotifiableValue<int?> reward)
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            if (ShouldUpdateLabel())
            {
                SetNextLabel();
            }
        }

        private bool ShouldUpdateLabel()
        {
            // True when the player owns at least one card and the current card is either absent or
            // already awarded. For example, with 2 cards and an unawarded scratch in progress it
            // is false, and the label is left alone.
            return (long)PlayerGamestateModel.PlayerInventoryModel.ScratchCards > 0
                && (!ScratchModel.HasScratch || ScratchModel.ScratchAwarded);
        }

        private void OnScratchcardAwarded(ScratchcardAwardedSignalVO signalVO)
        {
            // Unlike UpdateLabel, this sets the next text regardless of the card count or the
            // scratch state.
            SetNextLabel();
        }

        private void SetNextLabel()
        {
            label.text = VocabularyService.GetIDS("IDS_NEXT");
        }

        public void OnClick()
        {
            // Clicks before the award are ignored, so an unfinished card cannot be skipped from
            // this button.
            if (ScratchModel.ScratchAwarded)
            {
                NextScratchSignal.Dispatch();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ScratchModel.CurrentReward.ParametrizedValueChanged -= OnRewardChanged;
            ScratchcardAwardedSignal.RemoveListener(OnScratchcardAwarded);
        }
    }
}
