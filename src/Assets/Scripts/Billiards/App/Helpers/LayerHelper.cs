/*
 * Assigns one layer to a GameObject and, by depth-first recursion over its transform children, to
 * every descendant, inactive ones included.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public static class LayerHelper
    {
        public static void SetLayerRecursively(GameObject obj, int newLayer)
        {
            obj.layer = newLayer;
            foreach (Transform child in obj.transform)
            {
                SetLayerRecursively(child.gameObject, newLayer);
            }
        }
    }
}
