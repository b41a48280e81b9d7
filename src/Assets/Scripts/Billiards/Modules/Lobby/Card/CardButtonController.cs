/*
 * Lobby card button that plays a click sound, runs a per-card action and records itself as the
 * pressed button. IsActive starts true in Awake and is set false on every app state change, so a
 * card does not stay active across a state switch. Initializers call SetOnClickAction and
 * SetButtonInteractable after the card is spawned. Interactability also toggles the touch scaler
 * and is gated by levelRequirementMeet.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card {
    public class CardButtonController : StrangeBehaviour, IButtonActive {

        private Button cardButton;
        private OnTouchScalerController touchScaler;
        /// <summary>
        /// While false, SetButtonInteractable keeps the card inactive whatever it is asked.
        /// </summary>
        public bool levelRequirementMeet = true;

        [Inject]
        public PlayButtonClickSoundSignal PlayButtonClickSoundSignal { get; set; }

        [Inject]
        public OnlyOnePressedButtonModel ButtonModel { get; set; }

        [Inject]
        public ChangeStateSignal ChangeStateSignal { get; set; }

        public NotifiableValue<bool> IsActive { get; set; }

        protected override void Awake() {
            base.Awake();
            IsActive = new NotifiableValue<bool>(true);
            cardButton = GetComponent<Button>();
            touchScaler = GetComponent<OnTouchScalerController>();
        }

        [PostConstruct]
        public void Init() {
            // Keep it in postconstruct to initialize BEFORE other method binding to onClick functions
            cardButton.onClick.AddListener(PlayClickSound);
        }

        protected override void Start() {
            base.Start();
            ChangeStateSignal.AddListener(OnChangeState);
            cardButton.onClick.AddListener(PlayClickSound);
        }

        protected override void OnDestroy() {
            // The signal is injected, so it is null-checked before the listener is removed.
            if(ChangeStateSignal != null) {
                ChangeStateSignal.RemoveListener(OnChangeState);
            }
            cardButton.onClick.RemoveListener(PlayClickSound);
            base.OnDestroy();
        }

        private void OnChangeState(FSMStateChangedArgs<AppStates, AppTransitions> args) {
            IsActive.Value = false;
        }

        private void PlayClickSound() {
            PlayButtonClickSoundSignal.Dispatch();
        }

        /// <summary>
        /// Each call appends two listeners and neither is removed later, so calling it twice runs
        /// both actions. UnityEvent invokes listeners in registration order, so the action runs
        /// before the pressed-button model is updated.
        /// </summary>
        public void SetOnClickAction(UnityEngine.Events.UnityAction OnClickAction) {
            cardButton.onClick.AddListener(() => OnClickAction());
            cardButton.onClick.AddListener(() => ButtonModel.ButtonPressed.Value = gameObject);
        }

        /// <summary>
        /// True means setuping button active (interactable). False for inactive (not interactable)
        /// </summary>
        public void SetButtonInteractable(bool interactable) {
            // Example: with levelRequirementMeet false, SetButtonInteractable(true) still yields
            // false; with it true, the argument passes through unchanged to both IsActive and the
            // touch scaler.
            IsActive.Value = levelRequirementMeet ? interactable : levelRequirementMeet;
            touchScaler.enabled = levelRequirementMeet ? interactable : levelRequirementMeet;
        }
    }
}
