/*
 * Resolves the content object in this order: the serialized reference if set, then a sibling
 * PrefabSpawner's created instance, then this GameObject itself. Unity's null check treats
 * destroyed objects as missing.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class GetContent : MonoBehaviour
    {
        [SerializeField]
        private GameObject content;

        public GameObject Content
        {
            get
            {
                if (content != null)
                {
                    return content;
                }
                var spawner = GetComponent<PrefabSpawner>();
                return spawner != null && spawner.CreatedInstance != null ? spawner.CreatedInstance : gameObject;
            }
        }
    }
}
