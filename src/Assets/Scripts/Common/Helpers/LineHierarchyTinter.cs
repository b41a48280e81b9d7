/*
 * Tints a LineRenderer by setting its material colour. Renderer.material gives the renderer its
 * own material instance, so the shared asset keeps its colour.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class LineHierarchyTinter : HierarchyTinter
    {
        private LineRenderer lineRenderer;

        private void Awake()
        {
            lineRenderer = GetComponent<LineRenderer>();
        }

        protected override void SetColor(Color color)
        {
            lineRenderer.material.color = color;
        }
    }
}
