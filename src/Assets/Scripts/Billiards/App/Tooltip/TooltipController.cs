/*
 * Sizes and turns a tooltip's background image to match its anchor, by rotating it, mirroring it
 * and swapping its width and height.
 */
using Assets.Scripts.Billiards.App.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Tooltip
{
    public class TooltipController : MonoBehaviour
    {
        [SerializeField]
        private Image Background;

        public TooltipController()
        {
        }

        /// <summary>
        /// Starts from the image's current scale and rotation and overwrites only parts of them, so
        /// a CENTER/CENTER anchor keeps whatever rotation it already had.
        /// </summary>
        public void SetRectTransformToBackground(Vector2 sizeDelta, Anchor anchore)
        {
            Background.rectTransform.sizeDelta = sizeDelta;
            Vector3 localScale = Background.rectTransform.localScale;
            Vector3 localRotate = Background.rectTransform.localRotation.eulerAngles;

            switch (anchore.Horizontal)
            {
                case AnchorHorizontal.CENTER:
                    break;
                case AnchorHorizontal.LEFT:
                    // LEFT rotates by -90 degrees, and with BOTTOM it is also mirrored on x, so
                    // LEFT/BOTTOM ends at -90 degrees with an x scale of -1.
                    localRotate.z = -90;
                    if (anchore.Vertical == AnchorVertical.BOTTOM)
                    {
                        localScale.x = -1;
                    }
                    break;
                case AnchorHorizontal.RIGHT:
                    if (anchore.Vertical == AnchorVertical.BOTTOM)
                    {
                        localScale.x = -1;
					}
					break;
            }

			switch (anchore.Vertical)
			{
				case AnchorVertical.CENTER:
					break;
				case AnchorVertical.TOP:
				case AnchorVertical.BOTTOM:
                    // TOP or BOTTOM swaps width and height, so (200, 60) becomes (60, 200); the
                    // rotation is set to 90 only for RIGHT, which the first switch left unrotated.
                    if (anchore.Horizontal == AnchorHorizontal.RIGHT)
                    {
                        localRotate.z = 90;
                    }
                    Background.rectTransform.sizeDelta = new Vector2(sizeDelta.y, sizeDelta.x);
					break;
			}

            Background.rectTransform.localScale = localScale;
            Background.rectTransform.localRotation = Quaternion.Euler(localRotate);
        }
    }
}
