/*
 * Pulses this highlight endlessly between its starting scale and that scale times pulseScale. It
 * destroys itself once the ball object or model is missing or the ball is eliminated.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Balls
{
    public class PulsingBallHighlightController : MonoBehaviour
    {
        [SerializeField]
        private float pulseScale = 1.3f;

        [SerializeField]
        private float pulseDuration = 0.5f;

        public GameObject BallObject { get; set; }

        public BallModel BallModel { get; set; }

        private void Start()
        {
            // Loop count -1 with Yoyo repeats forever: for example, scale 1 grows to 1.3 and
            // returns, taking 0.5 s each way.
            transform.DOScale(transform.localScale * pulseScale, pulseDuration).SetLoops(-1, LoopType.Yoyo);
        }

        private void Update()
        {
            if (BallObject == null || BallModel == null || BallModel.IsEliminated)
            {
                Destroy(gameObject);
            }
        }

        private void OnDestroy()
        {
            // Kills the endless scale tween together with the object.
            transform.DOKill();
        }
    }
}
