/*
 * Lobby button that reflects the player's scratchcard count and opens the scratchcards window. On
 * Start it subscribes to the count-changed signal and to its own click event, then sets its look
 * once from the inventory model. Every later count change rereads the model instead of using the
 * signal's argument. A click dispatches the click-sound signal and then the open-window signal, in
 * that order.
 */
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons {

    public class ScratchcardsCounterButtonController : StrangeBehaviour {
        [SerializeField]
        private Button counterButton;

        [SerializeField]
        private Image counterButtonImage;

        [SerializeField]
        private Material noScratchesMaterial;

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public ScratchCardsCountChangedSignal ScratchCardsCountChanged { get; set; }

        [Inject]
        public PlayButtonClickSoundSignal PlayButtonClickSoundSignal { get; set; }

        [Inject]
        public ShowScratchcardsWindowSignal ShowScratchcardsWindowSignal { get; set; }

        protected override void Start() {
            base.Start();
            ScratchCardsCountChanged.AddListener(OnScratchCardsCountChanged);
            counterButton.onClick.AddListener(OnClick);
            SetScratchcardCounterState();
        }

        private void OnScratchCardsCountChanged(long amount) {
            SetScratchcardCounterState();
        }

        private void SetScratchcardCounterState() {
            // A count of zero or below applies noScratchesMaterial. A null material makes the
            // Image fall back to its default, so any positive count restores the normal look.
            if (PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value > 0) {
                counterButtonImage.material = null;
            } else {
                counterButtonImage.material = noScratchesMaterial;
            }
        }

        public void OnClick() {
            PlayButtonClickSoundSignal.Dispatch();
            OpenScratchcards();
        }

        private void OpenScratchcards() {
            ShowScratchcardsWindowSignal.Dispatch();
        }

        protected override void OnDestroy() {
            // Both removals are skipped unless registeredWithContext is set, while base.OnDestroy
            // runs in either case.
            if (registeredWithContext) {
                ScratchCardsCountChanged.RemoveListener(OnScratchCardsCountChanged);
                counterButton.onClick.RemoveListener(OnClick);
            }
            base.OnDestroy();
        }
    }
}
