/*
 * Fades the CanvasGroup on the window's content to fully visible or fully hidden, using the
 * VeryFast duration. Both tweens are tagged with this component so that OnDestroy can find and
 * stop them.
 */
using DG.Tweening;
using UnityEngine;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class ModalWindowAnimation : StrangeBehaviour, IWindowAnimationIn, IWindowAnimationOut
    {
        [SerializeField]
        private GetContent Content;

        public Tweener AnimationOut()
        {
            var contentCanvasGroup = Content.Content.GetComponent<CanvasGroup>();
            // SetTarget(this) is what lets DOTween.Kill(this) in OnDestroy find this tween. The
            // content must carry a CanvasGroup, or DOFade is called on null.
            return contentCanvasGroup.DOFade(0, WindowAnimationModel.AnimationSpeed.VeryFast).SetTarget(this);
        }

        public Tweener AnimationIn()
        {
            var contentCanvasGroup = Content.Content.GetComponent<CanvasGroup>();
            return contentCanvasGroup.DOFade(1, WindowAnimationModel.AnimationSpeed.VeryFast).SetTarget(this);
        }

        protected override void OnDestroy()
        {
            // The true argument completes running tweens before killing them, so the content ends
            // at its final alpha.
            DOTween.Kill(this, true);
            base.OnDestroy();
        }
    }
}
