/*
 * Places a RectTransform's anchors and pivot together on one of a grid of points chosen by the
 * horizontal and vertical enum values.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class Anchor
    {
        public AnchorHorizontal Horizontal;
        public AnchorVertical Vertical;

        public Anchor(AnchorHorizontal horizontal, AnchorVertical vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public void ChangeAnchoreInRecTransform(RectTransform rectTransform)
        {
            // The x coordinate grows with Horizontal and the y coordinate falls with Vertical.
            // Enum values 1 and 2 give (0.5, 0), the bottom centre; 0 and 0 give (0, 1), the top
            // left.
            var point = new Vector2((int)Horizontal * 0.5f, 1f - (int)Vertical * 0.5f);
            rectTransform.anchorMin = point;
            rectTransform.anchorMax = point;
            rectTransform.pivot = point;
        }
    }
}
