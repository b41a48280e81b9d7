/*
 * Copies the camera and zoom settings set in the inspector onto the DailyBonusTicketsZoom
 * component of a spawned object. DailyBonusTicketsZoom reads these values in its Start, so this
 * must run before then.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Animations
{
    public class DailyBonusTicketsZoomInitializer : StrangeBehaviour, IInitializer
    {
        [SerializeField]
        private Camera camera;

        [SerializeField]
        private float delay;

        [SerializeField]
        private float zoomDistanceWide;

        [SerializeField]
        private float zoomDistanceNarrow;

        [SerializeField]
        private float narrowCameraZ;

        [SerializeField]
        private float wideCameraZ;

        public int InitializeOrder { get; set; }

        public void Initialize(GameObject spawnedObject)
        {
            // The component is taken from the spawned object's root only.
            var zoom = spawnedObject.GetComponent<DailyBonusTicketsZoom>();

            zoom.TicketsCamera = camera;
            zoom.Delay = delay;
            zoom.ZoomDistanceNarrow = zoomDistanceNarrow;
            zoom.ZoomDistanceWide = zoomDistanceWide;
            zoom.NarrowCameraZ = narrowCameraZ;
            zoom.WideCameraZ = wideCameraZ;
        }
    }
}
