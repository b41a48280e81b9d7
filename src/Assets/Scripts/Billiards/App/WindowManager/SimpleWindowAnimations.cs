/*
 * Slides a window's content in from, and out to, one side of the screen chosen in the inspector.
 * AnimationIn places the content one full width or height past that edge and tweens its
 * anchoredPosition to zero over 0.4 s. After the same delay it notifies IAfterWindowAnimationIn
 * children. AnimationOut notifies IAfterWindowAnimationOut children at once, then tweens the
 * content back off-screen. Deactivate snaps it off-screen with no tween. Every tween targets this
 * component, so OnDestroy can kill them all.
 */
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.WindowManager
{
    public class SimpleWindowAnimations : StrangeBehaviour, IWindowDeactive, IWindowAnimationIn, IWindowAnimationOut, IForceInject
    {
        [SerializeField]
        private GetContent Content;

        [SerializeField]
        private Side Side;

        protected override void OnDestroy()
        {
            // Passing true completes the tweens before killing them, so content ends at its final
            // position and pending callbacks run.
            DOTween.Kill(this, true);
            base.OnDestroy();
        }

        public Tweener AnimationIn()
        {
            var window = Content.Content.GetComponent<RectTransform>();
            window.anchoredPosition = AnimationWindowFromSide(window);
            
            // The after-in notification uses its own delayed call of equal length, so callers are
            // free to attach their own callbacks to the returned tween.
            DOVirtual.DelayedCall(WindowAnimationModel.AnimationSpeed.Fast, OnAnimationInEnd).SetTarget(this);

            return
                DOTween.To(() => window.anchoredPosition, x => window.anchoredPosition = x, new Vector2(0,0),
                    WindowAnimationModel.AnimationSpeed.Fast).SetTarget(this);
        }

        private void OnAnimationInEnd()
        {
            // The search starts from the GetContent component itself, not from its Content object.
            var behaviours = Content.GetComponentsInChildren<IAfterWindowAnimationIn>();
            foreach (var windowAnimationIn in behaviours)
            {
                windowAnimationIn.AfterAnimationIn();
            }
        }

        public Tweener AnimationOut()
        {
            var window = Content.Content.GetComponent<RectTransform>();
            // Out-listeners are told before the slide starts, not when it ends.
            OnAnimationOutEnd();

            return
                 DOTween.To(() => window.anchoredPosition, x => window.anchoredPosition = x, AnimationWindowFromSide(window),
                     WindowAnimationModel.AnimationSpeed.Fast).SetTarget(this);
        }

        private void OnAnimationOutEnd()
        {
            var behaviours = Content.GetComponentsInChildren<IAfterWindowAnimationOut>();
            foreach (var windowAnimationOut in behaviours)
            {
                windowAnimationOut.AfterAnimationOut();
            }
        }

        /// <summary>
        /// Offset that puts the content just past the chosen edge: for an 800x600 rect, LEFT gives
        /// (-800, 0) and TOP gives (0, 600); any other Side value gives (0, 0), so no slide.
        /// </summary>
        private Vector2 AnimationWindowFromSide(RectTransform window)
        {
            switch (Side)
            {
                case Side.LEFT:   return new Vector2(-window.rect.size.x, 0);
                case Side.TOP:    return new Vector2(0, window.rect.size.y);
                case Side.RIGHT:  return new Vector2(window.rect.size.x, 0);
                case Side.BOTTOM: return new Vector2(0, -window.rect.size.y);
            }
            return new Vector2(0,0);
        }

        /// <summary>
        /// Called by the window manager's deactivation path: content is reset off-screen at once,
        /// ready for the next AnimationIn.
        /// </summary>
        public void Deactivate()
        {
            var window = Content.Content.GetComponent<RectTransform>();
            window.anchoredPosition = AnimationWindowFromSide(window);
            OnAnimationOutEnd();
        }
    }
}
