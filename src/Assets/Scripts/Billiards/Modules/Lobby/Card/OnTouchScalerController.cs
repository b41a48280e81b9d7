/*
 * Uses DOTween to shrink this transform to pressedScale while a pointer is held on it, and to grow
 * it back on release.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card
{
    public class OnTouchScalerController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private float pressedScale = 0.9f;

        [SerializeField]
        private float duration = 0.1f;

        public void OnPointerDown(PointerEventData eventData)
        {
            transform.DOScale(pressedScale, duration);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Always tweens back to a scale of 1, whatever the scale was before the press.
            transform.DOScale(1f, duration);
        }
    }
}
