/*
 * Places a pooled instance of a prefab under this object. Apply fetches the instance from the
 * global pool by prefab, resets its local transform, copies the prefab's RectTransform and passes
 * it to each IInitializer on this GameObject. OnDestroy hands the instance back to the pool for
 * that prefab.
 */
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class PoolSpawnerNew : StrangeBehaviour, IBeforSpawner
    {
        [SerializeField]
        private GameObject prefabToInstantiate;

        [Inject]
        public IInjector Injector { get; set; }

        public GameObject PrefabToInstantiate
        {
            set { prefabToInstantiate = value; }
        }

        [Inject]
        public PoolGlobal GlobalPool { get; set; }

        private GameObject PooledObject;

        public void Apply()
        {
            // With no prefab set, Apply does nothing, and OnDestroy then has no instance to
            // return.
            if (prefabToInstantiate == null)
            {
                return;
            }
            
            var pool = GlobalPool.GetPool(prefabToInstantiate);
            // Reinjection runs in the pool's deferred start callback, so it happens after the
            // transform setup and the initializers below.
            PooledObject = pool.GetPooledObject(x => GameObjectHelper.Reinject(x, Injector));
            // worldPositionStays false keeps the local values, and the next lines then reset them
            // to identity.
            PooledObject.transform.SetParent(transform, false);
            PooledObject.transform.localPosition = Vector3.zero;
            PooledObject.transform.localRotation = Quaternion.identity;
            PooledObject.transform.localScale = Vector3.one;
            GameObjectHelper.CloneRectTransform(prefabToInstantiate, PooledObject.gameObject);

            var initializers = GetComponents<IInitializer>();
            foreach (var initializer in initializers)
            {
                initializer.Initialize(PooledObject);
            }
        }

        protected override void OnDestroy()
        {
            if (PooledObject != null)
            {
                var pool = GlobalPool.GetPool(prefabToInstantiate);
                pool.ReturnPooledObject(PooledObject);
            }
            base.OnDestroy();
        }
    }
}
