/*
 * Serializable pairing of a prefab with how many of its instances to prespawn.
 */
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    [System.Serializable]
    public class PoolGlobalDefinition
    {
        public GameObject prefab;
        public int numberToPrespawn;
    }
}
