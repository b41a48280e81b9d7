/*
 * Lays out the direct children of this object in a single row or column and resizes this object to
 * fit them plus padding. Expand runs from Start and can be called again. For each child in sibling
 * order it sets anchors and pivot, places the child at the running offset, and adds the child's
 * size to the totals. It then writes this object's size. With ExpandAxis VERTICAL the children run
 * left to right; with HORIZONTAL or any other value they run top to bottom.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class ExpandPanel : MonoBehaviour
    {
        public Axis ExpandAxis;
        [SerializeField]
        private Padding Padding;
        [SerializeField]
        private float Spacing;

        /// <summary>
        /// Running total along the layout direction: each child's extent plus Spacing, so after the
        /// loop it includes one trailing Spacing.
        /// </summary>
        private float expandAxisSize;
        /// <summary>
        /// Largest child extent across the layout direction, which becomes the content size on that
        /// axis.
        /// </summary>
        private float constAxisSize;

        public void Start()
        {
            Expand();
        }

        public void Expand()
        {
            var rectTransforms = GetFirstChildLevel();

            // The totals are reset so that a repeated call does not add onto the previous layout.
            expandAxisSize = 0;
            constAxisSize = 0;

            // With no RectTransform children the method returns before SetContentSize, so this
            // object keeps its previous size.
            if (rectTransforms == null)
            {
                return;
            }
            foreach (var rectTransform in rectTransforms)
            {
                SetAnchors(rectTransform);
                // Position is set before this child's size is added, so each child starts where
                // the previous one ended. Example, top to bottom with Padding.Top 10, Spacing 5
                // and heights 40 then 60: the first child goes at y -10 and the total becomes 45;
                // the second goes at y -55 and the total becomes 110.
                SetPosition(rectTransform);
                SetAxisesSizes(rectTransform);
            }
            SetContentSize();
        }

        private RectTransform[] GetFirstChildLevel()
        {
            var rectTransforms = new List<RectTransform>();
            // Enumerating a Transform visits only its direct children, not deeper descendants.
            foreach (Transform child in transform)
            {
                if (child.gameObject.GetComponent<RectTransform>() != null)
                {
                    rectTransforms.Add(child.gameObject.GetComponent<RectTransform>());
                }
            }
            if (rectTransforms.Count == 0)
            {
                return null;
            }
            return rectTransforms.ToArray();
        }

        private void SetAnchors(RectTransform rectTransform)
        {
            // Anchors and pivot share one point, so anchoredPosition is measured from that point:
            // the left middle for VERTICAL, the top centre otherwise.
            Vector2 point;
            switch (ExpandAxis)
            {
                case Axis.VERTICAL:
                    point = new Vector2(0, 0.5f);
                    break;
                case Axis.HORIZONTAL:
                default:
                    point = new Vector2(0.5f, 1);
                    break;
            }
            rectTransform.anchorMin = point;
            rectTransform.anchorMax = point;
            rectTransform.pivot = point;
        }

        private void SetPosition(RectTransform rectTransform)
        {
            switch (ExpandAxis)
            {
                case Axis.VERTICAL:
                    rectTransform.anchoredPosition = new Vector2(expandAxisSize + Padding.Left, -(Padding.Top - Padding.Button) / 2);
                    break;
                case Axis.HORIZONTAL:
                default:
                    rectTransform.anchoredPosition = new Vector2((Padding.Left - Padding.Right) / 2, -expandAxisSize - Padding.Top);
                    break;
            }
        }

        private void SetAxisesSizes(RectTransform rectTransform)
        {
            switch (ExpandAxis)
            {
                case Axis.VERTICAL:
                    constAxisSize = System.Math.Max(constAxisSize, rectTransform.rect.height);
                    expandAxisSize += rectTransform.rect.width + Spacing;
                    break;
                case Axis.HORIZONTAL:
                default:
                    constAxisSize = System.Math.Max(constAxisSize, rectTransform.rect.width);
                    expandAxisSize += rectTransform.rect.height + Spacing;
                    Debug.Log("H: " + rectTransform.rect.height + ", W: " + rectTransform.rect.width);
                    break;
            }
        }

        private void SetContentSize()
        {
            // Padding on both sides is added to the child totals; sizeDelta equals the real size
            // only while this object's own anchors coincide.
            var additionalWidth = Padding.Left + Padding.Right;
            var additionalHeight = Padding.Top + Padding.Button;

            switch (ExpandAxis)
            {
                case Axis.VERTICAL:
                    GetComponent<RectTransform>().sizeDelta = new Vector2(expandAxisSize + additionalWidth, constAxisSize + additionalHeight);
                    break;
                case Axis.HORIZONTAL:
                default:
                    GetComponent<RectTransform>().sizeDelta = new Vector2(constAxisSize + additionalWidth, expandAxisSize + additionalHeight);
                    break;
            }
        }
    }
}
