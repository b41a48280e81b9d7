/*
 * Tints the SpriteRenderer on the same GameObject, which is cached in Awake. SetColor does nothing
 * when there is no SpriteRenderer, so the component can sit on objects without a sprite.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class SpriteHierarchyTinter : HierarchyTinter
    {
        private SpriteRenderer spriteRenderer;

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        protected override void SetColor(Color color)
        {
            if (spriteRenderer != null)
            {
                spriteRenderer.color = color;
            }
        }
    }
}
