/*
 * When injected, sends its own GameObject as the new scene content, asking for an instant switch
 * if the app state machine was previously in GAME_RESULTS.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using Assets.Scripts.Billiards.App.Models;
    using Assets.Scripts.Common.Helpers;

    using UnityEngine;

    public class ChangeContentController : StrangeBehaviour
    {
        [Inject]
        public ChangeSceneSignal ChangeContentSignal { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [PostConstruct]
        public void Init()
        {
            var showImmediately = this.AppStateModel.FSM.PreviousState == AppStates.GAME_RESULTS;
            this.ChangeContentSignal.Dispatch(this.gameObject, showImmediately);
        }
    }
}
