/*
 * Each frame, while scaleCard is set, enlarges a lobby card by up to 10% based on its world x
 * position. The scale is 1 + 0.1 × cos(x / 70 × π/2), with x clamped to ±70. So a card at x = 0 is
 * 1.1, a card at ±70 or beyond is 1.0, and a card at 35 is about 1.07. Only x and y are scaled,
 * and z stays at 1.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby
{
    public class LobbyCardScaler : StrangeBehaviour
    {   
        private const float DISTANCE_THRESHOLD = 70f;
        private const float SCALE_RANGE = 0.1f;
        private const float HALF_PI = Mathf.PI / 2;

        private RectTransform rectTransform;

        [SerializeField]
        private bool scaleCard = true;
        protected override void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        private void Update() 
        {
            if(scaleCard)
            {
                ScaleLobbyCard();
            }
        }

        private void ScaleLobbyCard()
        {
            float currentAnchoredDistance = Mathf.Clamp(rectTransform.position.x,-DISTANCE_THRESHOLD,DISTANCE_THRESHOLD);
            float scalingProgress = currentAnchoredDistance / DISTANCE_THRESHOLD;
            float rotationRatio = scalingProgress * HALF_PI ;

            float scale = 1 + SCALE_RANGE * Mathf.Cos(rotationRatio);
            rectTransform.localScale = new Vector3(scale,scale,1);
        }
    }
}
