/*
 * Tints the Image on the same GameObject: SetColor writes the colour straight onto the Image
 * reference cached in Awake.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class ImageHierarchyTinter : HierarchyTinter
    {
        private Image image;

        protected void Awake()
        {
            image = GetComponent<Image>();
        }

        protected override void SetColor(Color color)
        {
            image.color = color;
        }
    }
}
