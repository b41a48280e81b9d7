/*
 * Two-stage Y-axis flip for a lobby card, driven by DOTween. FlipToBack rotates the card to
 * edge-on, swaps the active face when that tween completes, adds 180 degrees to the angle, tweens
 * back to zero and then marks the card flipped. FlipToFront mirrors this from the other side.
 * While flipped, Update watches the card's x position and flips it back to front as soon as it
 * moves. With disableFliping set, which is the default, a flip only kills running tweens, and
 * FlipToFront also clears the flipped flag.
 */
using DG.Tweening;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card {
    public class CardFlipper : MonoBehaviour {

        #region Fields
        readonly Vector3 UP = new Vector3(0, 1);
        readonly Vector3 NO_ROTATION_ANGLES = new Vector3(0, 0);
        
        /// <summary>
        /// Each half lasts 0.25 s, so a full flip takes half a second.
        /// </summary>
        const float HALF_FLIP_TIME = 0.25f;
        
        [SerializeField]
        private GameObject cardFrontface;

        [SerializeField]
        private GameObject cardBackface;

        [SerializeField]
        private CardButtonController buttonController;

        [SerializeField] bool disableFliping = true;

        RectTransform cardRectTransform;
        Camera Camera;
        /// <summary>
        /// Set only when the back flip's second half completes, so movement during the animation
        /// does not trigger an early flip to front.
        /// </summary>
        bool isFlipped;
        float previousPosition;
        #endregion

        public GameObject CardFrontface {
            get {
                return cardFrontface;
            }
        }

        public GameObject CardBackface {
            get {
                return cardBackface;
            }
        }

        void Start() {
            Init(); //can't use Awake
        }

        private void Init() {
            cardRectTransform = GetComponent<RectTransform>();
            Camera = GetComponentInParent<Canvas>().worldCamera;
            previousPosition = cardRectTransform.position.x;
        }

        void Update() {
            float positionOnCameraX = cardRectTransform.position.x;
            // Exact float comparison: any change in x, however small, counts as movement.
            if (isFlipped && previousPosition != positionOnCameraX) {
                FlipToFront();
            }
            previousPosition = positionOnCameraX;
        }

        public void FlipToBack() {
            // Killing running tweens first stops a new flip from fighting an unfinished one. The
            // killed tween's OnComplete does not run, so its pending face swap is dropped.
            cardRectTransform.DOKill();
            if (!disableFliping) {
                buttonController.SetButtonInteractable(false);
                HalfFlipRightAnd(OnHalfFlipBack);
            }
        }

        public void FlipToFront() {
            isFlipped = false;
            cardRectTransform.DOKill();
            if (!disableFliping) {
                buttonController.SetButtonInteractable(buttonController);
                HalfFlipLeftAnd(OnHalfFlipFront);
            }
        }

        void HalfFlipRightAnd(TweenCallback action) {
            // Without correction the target is exactly -90. The correction is the signed angle,
            // about the up axis, between the camera's view ray through the card and the camera's
            // forward direction, which offsets the target for cards away from the view centre.
            float targetAngle = -90f - GetHalfFlipAngleCorrection();
            RotateToAngleAnd(targetAngle, action);
        }

        void HalfFlipLeftAnd(TweenCallback action) {
            float targetAngle = 90 - GetHalfFlipAngleCorrection();
            RotateToAngleAnd(targetAngle, action);
        }

        void RotateToAngleAnd(float angle, TweenCallback action) {
            // InBack makes each first half pull back slightly before speeding up, while the second
            // halves use OutBack.
            cardRectTransform
                .DORotate(new Vector3(0, angle), HALF_FLIP_TIME)
                .OnComplete(action)
                .SetEase(Ease.InBack);
        }

        float GetHalfFlipAngleCorrection() {
            Vector3 position = this.transform.position;
            var screenPoint = Camera.WorldToViewportPoint(position);
            var ray = Camera.ViewportPointToRay(screenPoint);
            var rayDirection = ray.direction;

            return Vector3Helper.SignedAngleBetween(
                rayDirection, Camera.transform.forward, UP
            );
        }

        void OnHalfFlipBack() {
            // Faces are swapped at the edge-on midpoint, where neither face is visible.
            cardFrontface.SetActive(false);
            cardBackface.SetActive(true);
            AnimateSecondHalfFlipBack();
        }

        void OnHalfFlipFront() {
            cardFrontface.SetActive(true);
            cardBackface.SetActive(false);
            AnimateSecondHalfFlipFront();
        }

        private void AnimateSecondHalfFlipBack() {
            //Have to counter the Reverse Angle Y axis becouse DOTween does counter rotation (in 3d space) instead flip (in 2d space)
            cardRectTransform.localEulerAngles = GetReversedActualAngle();
            cardRectTransform
                .DORotate(NO_ROTATION_ANGLES, HALF_FLIP_TIME)
                .OnComplete(OnFlippedBack)
                .SetEase(Ease.OutBack);
        }

        private void AnimateSecondHalfFlipFront() {
            //Have to counter the Reverse Angle Y axis becouse DOTween does counter rotation (in 3d space) instead flip (in 2d space)
            cardRectTransform.localEulerAngles = GetReversedActualAngle();
            cardRectTransform
                .DORotate(NO_ROTATION_ANGLES, HALF_FLIP_TIME)
                .SetEase(Ease.OutBack);
        }

        private Vector3 GetReversedActualAngle() {
            // localEulerAngles reads in the range 0 to 360. A card that reached -90 reads 270 and
            // becomes 450, the same orientation as 90, so the following tween to zero approaches
            // from that side.
            return new Vector3(0, cardRectTransform.localEulerAngles.y + 180);
        }

        private void OnFlippedBack() {
            isFlipped = true;
        }

        public void SetFlipDisabled(bool isDisabled) {
            // The flag is checked when a flip starts, not during a flip already running.
            disableFliping = isDisabled;
        }
    }
}
