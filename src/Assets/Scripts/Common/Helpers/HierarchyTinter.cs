/*
 * Tint applies one colour to this tinter and every tinter below it, inactive ones included.
 * Subclasses decide how SetColor applies it.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public abstract class HierarchyTinter : MonoBehaviour
    {
        public void Tint(Color color)
        {
            foreach (var tinter in GetComponentsInChildren<HierarchyTinter>(true))
            {
                tinter.SetColor(color);
            }
        }

        protected abstract void SetColor(Color color);
    }
}
