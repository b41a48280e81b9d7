/*
 * Shows or hides a UI object as the app state changes. On Start and on every FSM StateChanged it
 * checks whether the current state is in the inspector-set shownStates list, then plays each
 * IInOutAnimation on the same object in or out over duration seconds. The model is reached only
 * after base.Start, and the subscription is removed on destroy.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Components
{
    public class AppStateAnimationController : StrangeBehaviour
    {
        [SerializeField]
        private List<AppStates> shownStates = new List<AppStates>();

        [SerializeField]
        private float duration = 0.5f;

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        protected override void Start()
        {
            base.Start();
            // Subscribes after base.Start, and Animate then sets the initial look, so the object
            // matches the current state before any change arrives.
            AppStateModel.FSM.StateChanged += OnStateChanged;
            Animate();
        }

        protected override void OnDestroy()
        {
            // The guard skips unsubscribing when the object never registered with the context, in
            // which case AppStateModel may never have been set.
            if (registeredWithContext)
            {
                AppStateModel.FSM.StateChanged -= OnStateChanged;
            }
            base.OnDestroy();
        }

        public void RemoveAppState(AppStates appState)
        {
            // Animate re-checks at once, so removing the current state plays AnimateOut; removing
            // a state that is absent changes nothing visible.
            shownStates.Remove(appState);
            if (registeredWithContext)
            {
                Animate();
            }
        }

        private void OnStateChanged(object sender, FSMStateChangedArgs<AppStates, AppTransitions> e)
        {
            Animate();
        }

        private void Animate()
        {
            bool shown = shownStates.Contains(AppStateModel.FSM.CurrentState);
            foreach (var animation in GetComponents<IInOutAnimation>())
            {
                if (shown)
                {
                    animation.AnimateIn(duration);
                }
                else
                {
                    animation.AnimateOut(duration);
                }
            }
        }
    }
}
