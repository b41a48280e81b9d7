/*
 * Keeps one Pool per prefab and creates it on first request. A new pool is a GameObject with an
 * inactive Pooled child as its holder; the prefab is then assigned and the pool is injected.
 */
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class PoolGlobal
    {
        [Inject]
        public IInjector Injector { get; set; }

        private readonly Dictionary<GameObject, Pool> pools = new Dictionary<GameObject, Pool>();

        public Pool GetPool(GameObject prefab)
        {
            Pool pool;
            // A pool that Unity has destroyed compares equal to null, so it is rebuilt and
            // replaces the stale entry.
            if (!pools.TryGetValue(prefab, out pool) || pool == null)
            {
                var go = new GameObject("Pool " + prefab.name);
                var holder = new GameObject("Pooled");
                holder.transform.SetParent(go.transform, false);
                holder.SetActive(false);
                pool = go.AddComponent<Pool>();
                pool.prefab = prefab;
                // Pool must have a private instance field named pooledObjectsHolder. Otherwise
                // GetField returns null and this line throws.
                typeof(Pool).GetField("pooledObjectsHolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pool, holder);
                Injector.Inject(pool, false);
                pools[prefab] = pool;
            }
            return pool;
        }
    }
}
