/*
 * Pulses a transform endlessly between a base scale and that scale multiplied per axis by
 * pulseScale. Play captures the current scale as the base. Reset restarts from the base only while
 * playing, and Stop halts the pulse and restores the base.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.PocketDeclaration
{
    public class Pulser : MonoBehaviour
    {
        [SerializeField]
        private Vector3 pulseScale = new Vector3(1.2f, 1.2f, 1f);

        [SerializeField]
        private float pulseDuration = 0.5f;

        private Vector3 baseScale = Vector3.one;
        private bool playing;

        public void Play()
        {
            baseScale = transform.localScale;
            playing = true;
            Pulse();
        }

        public void Reset()
        {
            if (playing)
            {
                // Kills the running pulse and snaps back to the base before restarting, so the new
                // loop begins at its low point.
                transform.DOKill();
                transform.localScale = baseScale;
                Pulse();
            }
        }

        public void Stop()
        {
            playing = false;
            transform.DOKill();
            transform.localScale = baseScale;
        }

        private void Pulse()
        {
            // The target is a per-axis product: a base of (2,2,1) with (1.2,1.2,1) pulses to
            // (2.4,2.4,1).
            transform.DOScale(Vector3.Scale(baseScale, pulseScale), pulseDuration).SetLoops(-1, LoopType.Yoyo);
        }

        private void OnDestroy()
        {
            transform.DOKill();
        }
    }
}
