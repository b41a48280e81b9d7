/*
 * Drives the scratch button, which uncovers all remaining cells at once. The label shows the
 * scratch text while the model allows scratching and no award has been made, and it is refreshed
 * on card-count and reward changes. A click under the same condition dispatches AutoscratchSignal,
 * which each ScratchMaskController handles by fading out its cover.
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
    public class ScratchButton : StrangeBehaviour
    {

        [Inject] public AutoscratchSignal AutosratchSignal { get; set; }
        [Inject] public IVocabularyService VocabularyService { get; set; }
        [Inject] public ScratchModel ScratchModel { get; set; }
        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [SerializeField] private Text label;

        protected override void Start()
        {
            base.Start();

            // ValueChanged takes no argument, so UpdateLabel subscribes directly; the reward event
            // passes a value and goes through OnRewardChanged.
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ValueChanged += UpdateLabel;
            ScratchModel.CurrentReward.ParametrizedValueChanged += OnRewardChanged;
            UpdateLabel();
        }

        public void OnClick()
        {
            // CanScratch needs a current reward and at least one card, while ScratchAwarded blocks
            // another run after the award.
            if (ScratchModel.CanScratch && !ScratchModel.ScratchAwarded)
            {
                AutosratchSignal.Dispatch();
            }
        }

        private void OnRewardChanged(NotifiableValue<int?> reward)
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        { 
            // When the condition fails, the label keeps its existing text.
            if (ScratchModel.CanScratch && !ScratchModel.ScratchAwarded)
            {
                label.text = VocabularyService.GetIDS("IDS_SCRATCH");
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ValueChanged -= UpdateLabel;
            ScratchModel.CurrentReward.ParametrizedValueChanged -= OnRewardChanged;
        }
    }
}
