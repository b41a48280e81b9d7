/*
 * Slides a scene's content sideways by one screen width, either in or out. World-space objects
 * move by their camera's visible width, and UI rect transforms move by their own rect width, on
 * the side chosen by animationDirection. AnimationIn first shifts everything off to that side,
 * enables the cameras, then tweens each piece back by the same distance. AnimationOut tweens each
 * piece to an absolute x of one width times the direction, then disables the cameras. Both run
 * from a zero-delay DOTween call and signal completion through a second delayed call of the
 * animation length, targeted at this component.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
    using System;

    using Assets.Scripts.Common.Helpers;

    using DG.Tweening;

    using UnityEngine;

    /// <summary>
    /// Pairs a content holder with the camera whose orthographic view sets how far that content
    /// slides; serializable so it can be filled in the inspector.
    /// </summary>
    [Serializable]
    internal class NonUiAnimatableContent
    {
        public GetContent content;

        public Camera camera;
    }

    public class AnimationBetweenScene : StrangeBehaviour, IAnimationBetweenScene
    {
        [SerializeField]
        private NonUiAnimatableContent[] nonUIElements;

        [SerializeField]
        private GetContent[] RectTransforms;

        [SerializeField]
        private Camera[] Cameras;

        [SerializeField]
        private AnimaionStartDirection StartAnimationFrom;

        /// <summary>
        /// Either -1 or 1, and multiplied into every offset; -1 puts the off-screen position to the
        /// left.
        /// </summary>
        private float animationDirection;

        protected override void Awake()
        {
            base.Awake();
            // Any value other than LEFT, including unlisted ones, falls to the default and gives
            // 1.
            switch (this.StartAnimationFrom)
            {
                case AnimaionStartDirection.LEFT:
                    this.animationDirection = -1;
                    break;
                case AnimaionStartDirection.RIGHT:
                default:
                    this.animationDirection = 1f;
                    break;
            }
        }

        protected override void OnDestroy()
        {
            // Kills tweens whose target is this component, which includes the completion delayed
            // calls, so OnComplete does not fire after destruction.
            this.DOKill();
            base.OnDestroy();
        }

        public void DisableCameras()
        {
            foreach (var camera in this.Cameras)
            {
                camera.enabled = false;
            }
        }
        
        /// <summary>
        /// Pushes content one width off-screen before sliding in.
        /// </summary>
        private void MoveToStartPosition()
        {
            foreach (var nonUiAnimatableContent in this.nonUIElements)
            {
                // orthographicSize is half the view height, so size*aspect*2 is the full view
                // width: size 5 and aspect 1.6 give 16 units, and with direction -1 an object at
                // x=0 moves to x=-16.
                var position = nonUiAnimatableContent.content.Content.transform.position
                    + new Vector3(
                          nonUiAnimatableContent.camera.orthographicSize * nonUiAnimatableContent.camera.aspect * 2
                          * this.animationDirection,
                          0,
                          0);
                nonUiAnimatableContent.content.Content.transform.position = position;
            }

            foreach (var getContent in this.RectTransforms)
            {
                // UI pieces shift by their own rect width: width 800, direction 1 and anchored x 0
                // give 800.
                var rectTransform = getContent.Content.GetComponent<RectTransform>();
                var position = rectTransform.anchoredPosition
                               + new Vector2(rectTransform.rect.width * this.animationDirection, 0);
                rectTransform.anchoredPosition = position;
            }
        }

        public virtual void AnimationIn(float AnimationTime, Action OnComplete)
        {
            // The body runs from a DOTween callback instead of inside the caller.
            DOVirtual.DelayedCall(0, () =>
                {
                    this.MoveToStartPosition();
                    foreach (var camera in this.Cameras)
                    {
                        camera.enabled = true;
                    }

                    foreach (var nonUiAnimatableContent in this.nonUIElements)
                    {
                        // Subtracts the same offset MoveToStartPosition added, so the tween ends
                        // where the content began: -16 - 16*(-1) = 0.
                        var position = nonUiAnimatableContent.content.Content.transform.position.x
                                       - nonUiAnimatableContent.camera.orthographicSize * nonUiAnimatableContent.camera.aspect
                                       * 2 * this.animationDirection;
                        nonUiAnimatableContent.content.Content.GetComponent<Transform>().DOMoveX(
                            position,
                            AnimationTime);
                    }

                    foreach (var getContent in this.RectTransforms)
                    {
                        var rectTransform = getContent.Content.GetComponent<RectTransform>();
                        // Entries whose content has no RectTransform are skipped here.
                        if (rectTransform == null)
                        {
                            continue;
                        }

                        var position = rectTransform.anchoredPosition.x
                                       - rectTransform.rect.width * this.animationDirection;

                        rectTransform.DOAnchorPosX(position, AnimationTime);
                    }

                    // Completion is timed on its own by AnimationTime rather than by the move
                    // tweens, and targets this so OnDestroy's DOKill cancels it.
                    DOVirtual.DelayedCall(AnimationTime, () => { OnComplete(); }).SetTarget(this);
                });
        }

        public virtual void AnimationOut(float AnimationTime, Action OnComplete)
        {
            DOVirtual.DelayedCall(0, () =>
                {
                    foreach (var nonUiAnimatableContent in this.nonUIElements)
                    {
                        // Entries whose content is already gone are skipped.
                        if (nonUiAnimatableContent.content.Content != null)
                        {
                            Transform transform = nonUiAnimatableContent.content.Content.GetComponent<Transform>();
                            // The target x is absolute, not relative to the current position: with
                            // size 5, aspect 1.6 and direction 1, the content ends at x=16
                            // wherever it started.
                            transform.DOMoveX(
                                nonUiAnimatableContent.camera.orthographicSize * nonUiAnimatableContent.camera.aspect*2 * this.animationDirection,
                                AnimationTime);
                        }
                    }

                    foreach (var getContent in this.RectTransforms)
                    {
                        if (getContent.Content != null)
                        {
                            var rectTransform = getContent.Content.GetComponent<RectTransform>();
                            // Also absolute: anchored x becomes rect width times direction, for
                            // example 800.
                            rectTransform.DOAnchorPosX(
                                rectTransform.rect.width * this.animationDirection,
                                AnimationTime);
                        }
                    }

                    DOVirtual.DelayedCall(AnimationTime, () =>
                        {
                            // Cameras are switched off only after the slide time has passed, and
                            // then the caller's callback runs.
                            foreach (var camera in this.Cameras)
                            {
                                camera.enabled = false;
                            }

                            OnComplete();
                        }).SetTarget(this);
                });
        }
    }
}
