/*
 * Turns drag gestures over the scratch area into scratches on the cells beneath the pointer. On
 * each drag event whose pointer delta exceeds a threshold, it tests the pointer against every
 * cell's parent rectangle. For each hit, it passes the local point to that cell's
 * ScratchMaskController.
 */
using UnityEngine;
using Assets.Scripts.Common.Helpers;
using UnityEngine.EventSystems;
using DG.Tweening;
using Assets.Scripts.Billiards.App.Signals;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchAreaTouchController : MonoBehaviour, IDragHandler
    {

        private ScratchMaskController[] Controllers;

        [SerializeField] private float delta = 1.0f;

        private void Start()
        {
            // Cached once in Start, so cells added later are not seen.
            Controllers = GetComponentsInChildren<ScratchMaskController>();
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Movements of delta or less are ignored; with the default of 1, a still or barely
            // moving finger draws nothing.
            if (eventData.delta.magnitude > delta)
            {
                CheckPoint(eventData);
            }
        }

        private void CheckPoint(PointerEventData eventData)
        {
            for (var index = 0; index < Controllers.Length; index++)
            {
                // The hit area is the mask controller's parent, and the local point is computed in
                // that same rectangle, which is the space UpdateMaskInPoint works in.
                RectTransform rt = Controllers[index].transform.parent.GetComponent<RectTransform>();
                if (RectTransformUtility.RectangleContainsScreenPoint(rt, eventData.position, eventData.pressEventCamera))
                {
                    Vector2 newPos;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out newPos);
                    Controllers[index].UpdateMaskInPoint(newPos);
                }
            }
        }
    }
}
