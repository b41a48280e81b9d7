/*
 * Enlarges a lobby card as it nears x = 0 in world space, every frame while scaleCard is set.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card {
    public class CardScaler : MonoBehaviour {

        RectTransform rectTransform;

        const float DISTANCE_THRESHOLD = 70;
        const float SCALE_RANGE = 0.1f;
        const float HALF_PI = Mathf.PI / 2f;
        [SerializeField]
        public bool scaleCard = true;

        private void Awake() {
            rectTransform = GetComponent<RectTransform>();
        }

        private void Update() {
            if (scaleCard) {
                ScaleLobbyCard();
            }
        }

        private void ScaleLobbyCard() {
            float clampedDistance = Mathf.Clamp(rectTransform.position.x, -DISTANCE_THRESHOLD, DISTANCE_THRESHOLD);
            float scalingProgress = clampedDistance / DISTANCE_THRESHOLD;
            float angle = scalingProgress * HALF_PI;
            // Clamped x maps to an angle of up to ±90 degrees, so the scale runs from 1.1 at x = 0
            // down to 1.0 at |x| ≥ 70. At x = 35 the angle is 45 degrees and the scale is about
            // 1.07. Z scale stays 1.
            float newScale = 1 + SCALE_RANGE * Mathf.Cos(angle);
            rectTransform.localScale = new Vector3(newScale, newScale, 1f);
        }
    }
}
