/*
 * Blocks raycasts on its CanvasGroup while WindowAnimationModel reports a window animation
 * playing, and lets them through again when it stops.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager.Controllers
{
    public class InputWindowController : StrangeBehaviour
    {
        [SerializeField]
        private CanvasGroup CanvasGroup;

        public InputWindowController()
        {
        }

        [Inject]
        public WindowAnimationModel WindowAnimationModel { get; set; }

        protected override void Start()
        {
            base.Start();
            WindowAnimationModel.IsAnimationPlay.ValueChanged += OnAnimationPlay;
            // Applies the current value straight away, because ValueChanged only reports changes
            // made after subscribing.
            OnAnimationPlay();
        }

        protected override void OnDestroy()
        {
            // Skips unsubscribing if the model was never injected.
            if (WindowAnimationModel != null)
            {
                WindowAnimationModel.IsAnimationPlay.ValueChanged -= OnAnimationPlay;
            }

            base.OnDestroy();
        }

        private void OnAnimationPlay()
        {
            CanvasGroup.blocksRaycasts = !WindowAnimationModel.IsAnimationPlay.Value;
        }


    }
}
