/*
 * Inspector-serializable pair of prefab variants, one for wide screens and one for narrow screens.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Helpers
{
    [System.Serializable]
    public class ResolutionBasedPrefabs
    {
        public GameObject Wide;
        public GameObject Narrow;
    }
}
