/*
 * Sets the alpha of every SpriteRenderer under this object and keeps each renderer's RGB.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class Realpher : StrangeBehaviour
    {
        private IEnumerable<SpriteRenderer> Renderers;

        public void SetAlpha(float alpha)
        {
            // The renderer list is gathered on the first call only, so renderers added later, or
            // inactive at that moment, are not affected.
            if (Renderers == null)
            {
                Renderers = GetComponentsInChildren<SpriteRenderer>();
            }
            foreach (var renderer in Renderers)
            {
                renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, alpha);
            }
        }
    }
}
