/*
 * Before spawning, sets the prefab of the PrefabSpawner on the same object to one of four choices.
 * The screen size class picks the Big or Small pair. Within that pair, a NARROW width picks Narrow
 * and any other width picks Wide. For example, SMALL with NARROW selects Small.Narrow.
 */
using UnityEngine;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Components;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class ScreenClassificationSelector : StrangeBehaviour, IBeforSpawner
    {
        [SerializeField]
        ResolutionBasedPrefabs Big;

        [SerializeField]
        ResolutionBasedPrefabs Small;

        [Inject]
        public ScreenDataModel ScreenDataModel { get; set; }

        public void Apply()
        {
            var spawner = GetComponent<PrefabSpawner>();

            var prefab = GetCurrentResolutionPrefabs.Wide;
            if (ScreenDataModel.ScreenWidthClassification == ScreenWidthClassification.NARROW)
                prefab = GetCurrentResolutionPrefabs.Narrow;

            spawner.Prefab = prefab;
        }

        ResolutionBasedPrefabs GetCurrentResolutionPrefabs
        {
            get
            {
                switch (ScreenDataModel.ScreenClassification)
                {
                    case ScreenClassification.BIG: return Big;
                    case ScreenClassification.SMALL: return Small;
                }

                // Any classification other than BIG or SMALL uses the Big pair.
                return Big;
            }
        }
    }
}
