/*
 * Keeps a stack of instances of one prefab. Objects are created with injection under a holder
 * object, handed out from the top of the stack and pushed back on return, so the most recently
 * returned object is reused first. Handing an object out defers its start callbacks. Returning it
 * notifies each IPoolableBehaviour in its hierarchy, including inactive ones, before it goes back
 * under the holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class Pool : StrangeBehaviour
    {
        [SerializeField] private GameObject pooledObjectsHolder;

        [Inject]
        public IInjector Injector { get; set; }

        public int baseCount;
        public GameObject prefab;

        private Stack<GameObject> pooledObjects = new Stack<GameObject>();

        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Prewarms baseCount objects one per frame, so instantiation is spread over frames. The
        /// caller has to run it as a coroutine.
        /// </summary>
        public IEnumerator CreateCoRoutine()
        {
            for (int i = 0; i < baseCount; ++i)
            {
                CreateObject();
                yield return null;
            }
        }

        public GameObject GetPooledObject()
        {
            return GetPooledObject(x => { });
        }

        public GameObject GetPooledObject(Action<GameObject> functionToCallOnStart)
        {
            var createdInstance = GetOrCreateObject();
            // The callback and StartAfterPool go through a zero-delay DOTween call, so they run
            // after this method returns and after the caller has parented and positioned the
            // instance.
            DOVirtual.DelayedCall(0, () =>
                                          {
                                              functionToCallOnStart(createdInstance);
                                              var poolableBehaviours = createdInstance.GetComponentsInChildren<IPoolableBehaviour>(true);
                                              foreach (var poolableBehaviour in poolableBehaviours)
                                              {
                                                  poolableBehaviour.StartAfterPool();
                                              }
                                          });
            return createdInstance;
        }

        public void ReturnPooledObject(GameObject pooledObject)
        {
            // With no object or no holder the call does nothing, and the object is not put back on
            // the stack.
            if (pooledObject != null && pooledObjectsHolder != null)
            {
                var poolableBehaviours = pooledObject.GetComponentsInChildren<IPoolableBehaviour>(true);
                
                foreach (var poolableBehaviour in poolableBehaviours)
                {
                    poolableBehaviour.OnReturnToPool();
                }

                pooledObjects.Push(pooledObject);
                pooledObject.transform.SetParent(pooledObjectsHolder.transform);
            }
        }

        private GameObject GetOrCreateObject()
        {
            // An empty stack grows by one new object, so the pool never refuses a request.
            if (pooledObjects.Count == 0)
            {
                CreateObject();
            }
            return pooledObjects.Pop();
        }

        private GameObject CreateObject()
        {
            GameObject ret = GameObjectHelper.InstantiateWithSubPrefabs(prefab, Injector);
            ret.transform.SetParent(pooledObjectsHolder.transform);
            pooledObjects.Push(ret);

            ret.transform.SetParent(pooledObjectsHolder.transform);
            return ret;
        }
    }
}
