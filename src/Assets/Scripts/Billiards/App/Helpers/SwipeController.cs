/*
 * Reports a horizontal swipe when the pointer is released at least Sensitive units along x from
 * where it went down; vertical movement is ignored. A negative distance raises LeftSwipe and any
 * other distance raises RightSwipe. Either event is skipped when no handler is attached.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class SwipeController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        float Sensitive;

        Vector2 downPosition;

        public Action LeftSwipe;
        public Action RightSwipe;

        public void OnPointerDown(PointerEventData eventData)
        {
            downPosition = eventData.position;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // With Sensitive 50, a press at x 300 released at x 220 gives -80, which is a left
            // swipe.
            float delta = eventData.position.x - downPosition.x;

            if (Mathf.Abs(delta) >= Sensitive)
            {
                if (delta < 0)
                {
                    if(LeftSwipe != null)
                        LeftSwipe();
                }
                else
                {
                    if(RightSwipe != null)
                        RightSwipe();
                }
            }
        }
    }
}
