/*
 * Animates a reward item as it arrives and, optionally, as it is put away. On Start it grows from
 * zero scale while sliding to its parent's local origin. If ShouldBeStashed is true, it then waits
 * presentationTimeout seconds, fades the glow, and shrinks to stashedScale while moving to
 * StashPoint. On arrival it pushes StashPoint past its own right edge so the next item lands
 * beside it, then raises OnStashed. StashPoint must be assigned before the stash step begins, and
 * ShouldBeStashed is read only once the slide is set up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.DailyBonus
{
    public class SuitcaseRewardController : StrangeBehaviour
    {
        [SerializeField] private Text label;
        [SerializeField] private CanvasGroup glow;

        [SerializeField] private float entryAnimationTime = 0.5f;
        [SerializeField] private float presentationTimeout = 1.0f;
        [SerializeField] private float stashedScale = 0.4f;

        public bool ShouldBeStashed = true;
 
        private RectTransform rectTransform;

        public RectTransform StashPoint { get; set; }

        public int Quantity
        {
            set {
                label.text = "x" + GamechipsHelpers.NumberWithFormat(value);
            }
        }

        public delegate void OnStashedCallback();
        public event OnStashedCallback OnStashed;

        protected override void Start()
        {
            base.Start();
            rectTransform = GetComponent<RectTransform>();
            SetupEntryAnimation();
        }

        private void SetupEntryAnimation()
        {
            transform.localScale = new Vector2(0, 0);
            transform.DOScale(1, entryAnimationTime);
            var t = transform.DOLocalMove(new Vector2(0, 0), entryAnimationTime);
            if(ShouldBeStashed)
                t.OnComplete(SetupPresentationTimeout);
        }

        private void SetupPresentationTimeout()
        {
            DOVirtual.DelayedCall(presentationTimeout, SetupStashAnimation);
        }

        private void SetupStashAnimation()
        {
            glow.DOFade(0, 1);
            rectTransform.DOScale(stashedScale, entryAnimationTime);
            var pos = StashPoint.anchoredPosition;
            // Shifts the target right by the scaled distance from the item's left edge to its
            // pivot. For example, with width 100, scale 0.4 and pivot x 0.5, the shift is 20.
            pos.x += rectTransform.rect.width * stashedScale * rectTransform.pivot.x;
            var t = rectTransform.DOAnchorPos(pos, entryAnimationTime);
            t.OnComplete(OnMovedToStash);
        }

        private void OnMovedToStash()
        {
            MoveStashPoint();
            OnStashed();
        }

        private void MoveStashPoint()
        {
            var pos = rectTransform.anchoredPosition;
            // Adds the scaled distance from the pivot to the right edge. With width 100, pivot x
            // 0.5 and a current scale of 0.4, that is 20 units.
            pos.x += (rectTransform.rect.width) * (1 - rectTransform.pivot.x) * rectTransform.localScale.x;
            StashPoint.anchoredPosition = pos;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops tweens whose target is this RectTransform before the object goes away.
            DOTween.Kill(rectTransform);
        }
    }
}
