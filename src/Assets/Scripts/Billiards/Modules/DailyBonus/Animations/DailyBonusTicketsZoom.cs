/*
 * Sets the tickets camera depth from the screen aspect ratio. After Delay seconds, it slides the
 * camera to the ticket for the active day. When the slide ends it dispatches the zoom-finished
 * signal, which DailyBonusTicketGlowAnimation listens for. The public camera and distance
 * properties are filled by DailyBonusTicketsZoomInitializer and must be set before Start runs.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Animations
{
    public class DailyBonusTicketsZoom : StrangeBehaviour
    {
        private const float ANIMATION_DURATION = 0.4f;
        
        [Inject]
        public DailyBonusModel DailyBonusModel { get; set; }

        [Inject]
        public DailyBonusZoomAnimationFinishedSignal DailyBonusZoomAnimationFinishedSignal { get; set; }

        [Inject]
        public ScreenDataModel ScreenDataModel { get; set; }

        public Camera TicketsCamera { get; set; }
        public float Delay { get; set; }
        public float ZoomDistanceWide { get; set; }
        public float ZoomDistanceNarrow { get; set; }

        public float NarrowCameraZ { get; set; }
        public float WideCameraZ { get; set; }

        private List<GameObject> ticketList;

        protected override void Start()
        {
            base.Start();
            ticketList = GetComponent<DailyBonusTicketsList>().Tickets;
            // Without a ticket list neither the camera placement nor the zoom happens, so the
            // finished signal is never sent.
            if (ticketList == null)
                return;
            CalculateCameraZ();
            DOVirtual.DelayedCall(Delay, ZoomToActiveDay).SetTarget(this);
        }

        protected override void OnDestroy()
        {
            DOTween.Kill(this);
            base.OnDestroy();
        }

        private void CalculateCameraZ()
        {
            // Mathf.Lerp clamps its parameter to 0..1, so ratios narrower than 4:3 use
            // NarrowCameraZ and ratios wider than 16:9 use WideCameraZ.
            var cameraZ = Mathf.Lerp(NarrowCameraZ, WideCameraZ, ScreenRatioLerpParameter);
            TicketsCamera.transform.position = new Vector3(TicketsCamera.transform.position.x,
                TicketsCamera.transform.position.y,
                cameraZ);
        }

        private float CalculateZoomDistance()
        {
            return Mathf.Lerp(ZoomDistanceNarrow, ZoomDistanceWide, ScreenRatioLerpParameter);
        }

        private void ZoomToActiveDay()
        {
            // ActiveDay indexes the ticket list directly.
            var ticketToZoom = ticketList[DailyBonusModel.ActiveDay];
            var ticketTransform = ticketToZoom.transform;
            // The camera moves to the ticket's x, keeps its y, and shifts z by the ratio-based
            // zoom distance from where it stands now.
            var newCameraPos = new Vector3(ticketTransform.position.x,
                TicketsCamera.transform.position.y,
                TicketsCamera.transform.position.z + CalculateZoomDistance());
            TicketsCamera.transform.DOMove(newCameraPos, ANIMATION_DURATION).SetEase(Ease.InOutSine).SetTarget(this)
                         .OnComplete(OnZoomComplete);

        }

        private void OnZoomComplete()
        {
            DailyBonusZoomAnimationFinishedSignal.Dispatch();
        }

        private float ScreenRatioLerpParameter
        {
            get
            {
                const float lowestScreenRatio = 4f / 3f;
                const float divider = 1024f / 576f - 4f / 3f;
                // Maps 4:3 to 0 and 1024/576 (16:9) to 1: a 16:10 ratio of 1.6 gives (1.6 - 1.333)
                // / 0.444 = 0.6.
                return (ScreenDataModel.Ratio - lowestScreenRatio) / divider;
            }
        }
    }
}
