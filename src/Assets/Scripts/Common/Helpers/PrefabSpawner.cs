/*
 * Instantiates its prefab as a child of this transform. It then hands the new instance to each
 * IInitializer on this GameObject, in ascending InitializeOrder.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class PrefabSpawner : MonoBehaviour
    {
        [SerializeField]
        private GameObject prefab;

        public GameObject Prefab
        {
            get { return prefab; }
            set { prefab = value; }
        }

        public GameObject CreatedInstance { get; private set; }

        public void Spawn()
        {
            // With no prefab set, Spawn does nothing and CreatedInstance keeps its previous value.
            if (prefab == null)
            {
                return;
            }

            CreatedInstance = Instantiate(prefab, transform, false);
            foreach (var initializer in GetComponents<IInitializer>().OrderBy(x => x.InitializeOrder))
            {
                initializer.Initialize(CreatedInstance);
            }
        }
    }
}
