/*
 * Drives one clickable ball in the nomination UI. Show fades the ball image, shadow and number in,
 * then pulses them in an endless yoyo scale loop; a click dispatches the nomination signal with
 * this ball's index. Hide stops the pulse, eases the scales back to one and fades everything out,
 * and only then deactivates the objects. The number label is left out of activation, fade-in and
 * pulse whenever the table model reports a free ball, and FreeBall is read again on every call.
 */
using Assets.Scripts.Billiards.Modules.Table.Nominations;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Table.Nominations
{
    public class NominatedBallController : StrangeBehaviour
    {
        [Inject]
        public AfterBallNominationSignal AfterBallNomination { get; set; }

        [Inject]
        public TableModel TableModel { get; set; }

        /// <summary>
        /// One-based ball number set in the inspector; OnClick subtracts one, so ballId 1
        /// dispatches index 0.
        /// </summary>
        [SerializeField]
        public int ballId = 0;

        [SerializeField]
        private Image shadow;

        [SerializeField]
        private Text number;

        [SerializeField]
        private Image ballImage;

        /// <summary>
        /// Peak scale of the pulse; z stays 1, so the UI elements only grow in their plane, here to
        /// 120 percent of their width and height.
        /// </summary>
        [SerializeField]
        private Vector3 maxBumpScale = new Vector3(1.2f, 1.2f, 1.0f);

        [SerializeField]
        private float fadeAnimationDuration = 0.5f;

        [SerializeField]
        private float bumpAnimationDuration = 0.75f;

        protected override void Start()
        {
            base.Start();
            // Starts hidden. The fades run from whatever alpha the elements have, and deactivation
            // happens when the number fade completes.
            Hide();
        }

        protected override void OnDestroy()
        {
            // Kills tweens on both the graphics and their transforms, so no tween callback such as
            // Deactivate or StartBumping runs against destroyed components.
            number.DOKill();
            ballImage.DOKill();
            shadow.DOKill();
            number.transform.DOKill();
            ballImage.transform.DOKill();
            shadow.transform.DOKill();
            base.OnDestroy();
        }

        public void OnClick()
        {
            AfterBallNomination.Dispatch(ballId - 1);
        }

        public void Show()
        {
            Activate();

            if (!TableModel.FreeBall)
            {
                number.DOFade(1, fadeAnimationDuration);
            }

			ballImage.DOFade(1, fadeAnimationDuration);
            // The pulse is chained to the shadow's fade, so it begins only when that one tween
            // completes.
            shadow.DOFade(1, fadeAnimationDuration).OnComplete(StartBumping);
        }

        private void StartBumping()
        {
            // Loops of -1 repeat forever, and Yoyo scales up to maxBumpScale and back each cycle,
            // so these tweens run until Hide or OnDestroy kills them.
            shadow.transform.DOScale(maxBumpScale, bumpAnimationDuration).SetLoops(-1, LoopType.Yoyo);
            ballImage.transform.DOScale(maxBumpScale, bumpAnimationDuration).SetLoops(-1, LoopType.Yoyo);

            if (!TableModel.FreeBall)
            {
                number.transform.DOScale(maxBumpScale, bumpAnimationDuration).SetLoops(-1, LoopType.Yoyo);
            }
        }

        public void Hide()
        {
            if (!TableModel.FreeBall)
            {
				// DOKill(false) stops the endless pulse without jumping to its end value, so the
				// following tween eases the scale back to one from wherever the pulse was.
				number.transform.DOKill(false);
                number.transform.DOScale(Vector3.one, fadeAnimationDuration);
            }

			shadow.transform.DOKill(false);
			ballImage.transform.DOKill(false);
			shadow.transform.DOScale(Vector3.one, fadeAnimationDuration);
            ballImage.transform.DOScale(Vector3.one, fadeAnimationDuration);
			
			shadow.DOFade(0, fadeAnimationDuration);
            ballImage.DOFade(0, fadeAnimationDuration);
            // Deactivation is tied to the number fade, so it happens fadeAnimationDuration after
            // Hide.
            number.DOFade(0, fadeAnimationDuration).OnComplete(Deactivate);
        }

        private void Activate()
        {
            SetElementsActive(true);
        }

        private void Deactivate()
        {
            SetElementsActive(false);
        }

        /// <summary>
        /// Shared by show and hide; in free-ball mode the number object is left untouched.
        /// </summary>
        private void SetElementsActive(bool status)
        {
            ballImage.gameObject.SetActive(status);
            shadow.gameObject.SetActive(status);

            if (!TableModel.FreeBall)
            {
                number.gameObject.SetActive(status);
            }
        }
    }
}
