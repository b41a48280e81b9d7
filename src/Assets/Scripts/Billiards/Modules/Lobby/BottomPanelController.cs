/*
 * Fades the bottom panel in over 0.5 seconds when the app is in one of four selection states, and
 * fades it out otherwise. It also switches whether the canvas group accepts input. Setup runs as a
 * PostConstruct step after injection: it fills the state set, subscribes to FSM state changes and
 * applies the current state once.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
    public class BottomPanelController : StrangeBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        private HashSet<AppStates> shownStates = new HashSet<AppStates>();

        [PostConstruct]
        public void SetupBottomPanel()
        {
            shownStates.Add(AppStates.GAME_MODE_SELECT);
            shownStates.Add(AppStates.GAME_SELECT);
            shownStates.Add(AppStates.TABLE_SELECT);
            shownStates.Add(AppStates.CUP_TABLE_SELECT);

            AppStateModel.FSM.StateChanged += OnStateChanged;

            CheckAnimation();
        }

        private void AnimateCanvas(AnimationType animationType)
        {
            // Kills any tween targeted at this component before starting a new fade, so quick
            // state changes never leave two fades running against each other. The second
            // SetTarget(this) below replaces the canvasGroup target, which is what lets this call
            // find those tweens.
            this.DOKill(false);

            switch (animationType)
            {
                case AnimationType.APPEARIANCE:
                    DOTween.To(() => { return canvasGroup.alpha; }, x => { canvasGroup.alpha = x; }, 1f, .5f).SetTarget(canvasGroup).SetTarget(this);
                    // Interactable changes at the start of the fade rather than at its end, so a
                    // panel that is fading out stops taking input at once.
                    canvasGroup.interactable = true;
                    break;
                case AnimationType.DISAPPEARIANCE:
                    DOTween.To(() => { return canvasGroup.alpha; }, x => { canvasGroup.alpha = x; }, 0f, .5f).SetTarget(canvasGroup).SetTarget(this);
                    canvasGroup.interactable = false;
                    break;
            }
        }

        private bool AppInDesiredState()
        {
            return shownStates.Contains(AppStateModel.FSM.CurrentState);
        }

        private void OnStateChanged(object sender, FSMStateChangedArgs<AppStates, AppTransitions> e)
        {
            CheckAnimation();
        }

        private void CheckAnimation()
        {
            if (AppInDesiredState())
            {
                AnimateCanvas(AnimationType.APPEARIANCE);
            }
            else
            {
                AnimateCanvas(AnimationType.DISAPPEARIANCE);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribes after base.OnDestroy has run.
            AppStateModel.FSM.StateChanged -= OnStateChanged;
        }
    }
}
