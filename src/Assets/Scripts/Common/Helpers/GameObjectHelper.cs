/*
 * Extension methods that walk a GameObject hierarchy to run dependency injection, spawn nested
 * prefabs and copy layout. InstantiateWithSubPrefabs clones a prefab and hands it to
 * InjectAndSpawnSubPrefabs. That method injects components in a fixed order, lets IBeforSpawner
 * components act, then spawns each PrefabSpawner and repeats the whole process on every instance
 * created. The other helpers are independent one-pass walks over the hierarchy.
 */
using System;
using System.Linq;
using UnityEngine;

using strange.extensions.injector.api;

using Assets.Scripts.Common.Models;
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Common.Helpers
{
	public static class GameObjectHelper
	{
		/// <summary>
		/// Recurses through the transform tree so StrangeBehaviour components on the object and
		/// every descendant are injected again, parents before children.
		/// </summary>
		public static void Reinject(this GameObject go, IInjector injector)
		{
			foreach (var comp in go.GetComponents<StrangeBehaviour>())
			{
				injector.Inject(comp, false);
			}
			
			foreach (Transform tr in go.transform)
			{
				Reinject(tr.gameObject, injector);
			}
		}

		public static GameObject FindInChildren(this GameObject go, string name)
		{
			// GetComponentsInChildren includes the object itself but skips inactive children by
			// default, and First throws InvalidOperationException when no name matches.
			return go
				.GetComponentsInChildren<Transform>()
				.Where(x => x.gameObject.name == name)
				.Select(x => x.gameObject)
				.First();
		}

        public static void ApplyToHierarchy(this GameObject go, Action<GameObject> action)
        {
            // The root object is included, and inactive children are skipped.
            var transforms = go.GetComponentsInChildren<Transform>();
            foreach (var tr in transforms)
            {
                action(tr.gameObject);
            }
        }

		public static void ApplyToHierarchy<T>(this GameObject go, Action<T> action)
		{
            var components = go.GetComponentsInChildren<T>();
			foreach (var component in components)
			{
				action(component);
			}
		}

        /// <summary> Instantiate prefab and inject subprefabs (see more in InjectAndSpawnSubPrefabs) </summary>
        public static GameObject InstantiateWithSubPrefabs(this GameObject prefab, IInjector injector)
        {
            var go = MonoBehaviour.Instantiate(prefab);
            InjectAndSpawnSubPrefabs(go, injector);
            return go;
        }
		
        /// <summary> Inject child objects and get a list of prefabs to subspawn </summary>
        /// <param name="go">Prefab to inject</param>
		public static void InjectAndSpawnSubPrefabs(this GameObject go, IInjector injector)
		{
            // The order matters: injection comes first, so IBeforSpawner.Apply and the spawners
            // run with their dependencies already set.
            InjectForceComponent(go, injector);
            // Passing true includes inactive children, unlike the force-inject pass, which sees
            // only active ones.
            var injectables = go.GetComponentsInChildren<IInitializer>(true).ToList();

            foreach (var init in injectables)
            {
                injector.Inject(init, false);
            }

            var befores = go.GetComponentsInChildren<IBeforSpawner>(true);
            foreach (var before in befores)
            {
                injector.Inject(before, false);
                before.Apply();
            }

            var subprefabs = go.GetComponentsInChildren<PrefabSpawner>(true);
            foreach (var spawner in subprefabs)
            {
                // Each spawned instance gets the full pass through this method, so prefabs nested
                // in spawned prefabs are handled at any depth. A spawner with no CreatedInstance
                // is skipped.
                spawner.Spawn();
                if (spawner.CreatedInstance != null)
                {
                    InjectAndSpawnSubPrefabs(spawner.CreatedInstance, injector);
                }
            }
		}

        public static void InjectForceComponent(this GameObject go, IInjector injector)
        {
            var forceComponents = go.GetComponentsInChildren<IForceInject>().ToList();

            foreach (var force in forceComponents)
            {
                injector.Inject(force, false);
            }
        }

        public static void BindInstances(this GameObject obj)
        {
            // Only active DynamicBinder components are found, including any on the object itself.
            var binders = obj.GetComponentsInChildren<DynamicBinder>();
            foreach (var dbinder in binders)
            {
                dbinder.AutoBind();
            }
        }

        public static void CloneRectTransform(this GameObject obj, GameObject to)
        {
            var from = obj.GetComponent<RectTransform>();
            var toRt = to.GetComponent<RectTransform>();

            // If either object lacks a RectTransform, nothing is copied.
            if (from != null && toRt != null)
            {
                toRt.anchoredPosition = from.anchoredPosition;
                toRt.sizeDelta = from.sizeDelta;
                toRt.pivot = from.pivot;
                toRt.eulerAngles = from.eulerAngles;

                toRt.anchorMax = from.anchorMax;
                toRt.anchorMin = from.anchorMin;

                // Offsets are set after the anchors because they are measured from the anchors.
                // This reproduces the source rectangle under the copied anchors.
                toRt.offsetMin = from.offsetMin;
                toRt.offsetMax = from.offsetMax;
            }
        }

	}
}
