/*
 * Slides a button between its resting place and an outer point when its window animates in or out,
 * fading it at the same time. At post-construction it records the button's current anchored
 * position as the resting place. It also computes the outer point by shifting that position along
 * one axis by destinationOffset times the button's size. AfterAnimationIn fades the canvas group
 * in and eases the button to rest. AfterAnimationOut fades it out, eases it to the outer point,
 * then runs the callback set through ActionAfterOutAnim. Both first stop the tweens already
 * running.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.WindowManager;

namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
    public class InOutAnimation : StrangeBehaviour, IAfterWindowAnimationIn, IAfterWindowAnimationOut
    {
        [SerializeField] private RectTransform button;
        [SerializeField] private CanvasGroup buttonCanvasGroup;
        [SerializeField] private AnimationDirection animationDirection = AnimationDirection.RIGHT;
        [SerializeField] private float destinationOffset = 1.1f;
        [SerializeField] private float delay = 0f;

        [SerializeField] private Ease inEasing = Ease.OutBack;
        [SerializeField] private Ease outEasing = Ease.InBack;

        /// <summary>
        /// Public and also set by ActionAfterOutAnim. It stays assigned and runs after every later
        /// out animation.
        /// </summary>
        public Action afterOutAnimationAction; 

        private Vector2 basePosition;
        private Vector2 destinationPosition;

        /// <summary>
        /// Changing this moves where AfterAnimationIn and SetDefaultPosition send the button, but
        /// not the precomputed outer point.
        /// </summary>
        public Vector2 BasePosition
        {
            get
            {
                return basePosition;
            }

            set
            {
                basePosition = value;
            }
        }

        public float Delay
        {
            get
            {
                return delay;
            }

            set
            {
                delay = value;
            }
        }

        [PostConstruct]
        public void Init()
        {
            // Both values come from the same current anchored position, so the button must sit at
            // its resting place when Init runs.
            destinationPosition = GetDestinationPosition(button);
            basePosition = button.anchoredPosition;
        }
        
        public void SetDefaultPosition()
        {
            button.anchoredPosition = basePosition;
        }

        public void SetDestinationPosition()
        {
            button.anchoredPosition = destinationPosition;
        }

        /// <summary>
        /// Reverses the sign of each direction's name. For a 200-wide button at x 0 with offset
        /// 1.1, LEFT gives x 220 and RIGHT gives x -220. UP subtracts and DOWN adds height in the
        /// same way. sizeDelta equals the rect's size only when its anchors meet at a point. An
        /// unlisted direction returns (0, 0).
        /// </summary>
        private Vector2 GetDestinationPosition(RectTransform rectTransform)
        {
            Vector2 endPos = new Vector2();

            switch (animationDirection)
            {
                case AnimationDirection.LEFT:
                    endPos = new Vector2(GetLeftDesitnationCoord(rectTransform), rectTransform.anchoredPosition.y);
                    break;
                case AnimationDirection.RIGHT:
                    endPos = new Vector2(GetRightDestinationCoord(rectTransform), rectTransform.anchoredPosition.y);
                    break;
                case AnimationDirection.UP:
                    endPos = new Vector2(rectTransform.anchoredPosition.x, GetUpDestinationCoord(rectTransform));
                    break;
                case AnimationDirection.DOWN:
                    endPos = new Vector2(rectTransform.anchoredPosition.x, GetDownDestinationCoord(rectTransform));
                    break;
                default:
                    break;
            }

            return endPos;
        }

        private float GetLeftDesitnationCoord(RectTransform rectTransform)
        {
            return rectTransform.anchoredPosition.x + rectTransform.sizeDelta.x * destinationOffset;
        }

        private float GetRightDestinationCoord(RectTransform rectTransform)
        {
            return rectTransform.anchoredPosition.x - rectTransform.sizeDelta.x * destinationOffset;
        }

        private float GetDownDestinationCoord(RectTransform rectTransform)
        {
            return rectTransform.anchoredPosition.y + rectTransform.sizeDelta.y * destinationOffset;
        }

        private float GetUpDestinationCoord(RectTransform rectTransform)
        {
            return rectTransform.anchoredPosition.y - rectTransform.sizeDelta.y * destinationOffset;
        }

        public void AfterAnimationIn()
        {
            KillAnimations();
            // The fade takes the Slow duration and starts at once. The move takes the Fast
            // duration, and only the move waits for `delay`.
            buttonCanvasGroup.DOFade(1f, WindowAnimationModel.AnimationSpeed.Slow);
            button.DOAnchorPos(basePosition, WindowAnimationModel.AnimationSpeed.Fast)
                .SetEase(inEasing)
                .SetDelay(delay);
        }

        public void ActionAfterOutAnim(Action afterOutAnim)
        {
            afterOutAnimationAction = afterOutAnim;
        }

        public void AfterAnimationOut()
        {
            KillAnimations();
            buttonCanvasGroup.DOFade(0f, WindowAnimationModel.AnimationSpeed.Slow);
            button.DOAnchorPos(destinationPosition, WindowAnimationModel.AnimationSpeed.Fast)
                .SetEase(outEasing)
                .SetDelay(delay)
                .OnComplete(() =>
                {
                    // The callback is optional.
                    if (afterOutAnimationAction != null)
                        afterOutAnimationAction();
                });
        }

        private void KillAnimations()
        {
            buttonCanvasGroup.DOKill();
            // Passing true completes the button's running tweens, jumping them to their end,
            // before killing them. The fade is killed where it stands.
            button.DOKill(true);
        }

        protected override void OnDestroy()
        {
            // Stops this button's tweens before the base cleanup.
            KillAnimations();
            base.OnDestroy();
        }

    }

}
