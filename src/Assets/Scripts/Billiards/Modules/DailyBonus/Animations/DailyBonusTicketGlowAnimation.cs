/*
 * Pooled animation for a daily bonus ticket that runs only on the ticket for the active day. When
 * the zoom-finished signal arrives, the ticket moves to z -0.3 and grows to 1.4 times its x and y
 * scale over 0.5 s. It then loops two animations forever: a shine fade between 0.7 and 1, each
 * step 1 s, and a pulse between 0.9 times and full big scale, each step 0.4 s. The normal reward
 * signal stops both loops and settles the ticket at big scale. Listeners are added in
 * StartAfterPool and removed in OnReturnToPool, and all tweens target this component.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Animations
{
    public class DailyBonusTicketGlowAnimation : StrangeBehaviour, IPoolableBehaviour
    {
        private const float GROW_ANIMATION_DURATION = 0.5f;
        private const float GLOW_ANIMATION_DURATION = 1f;
        private const float PULSE_ANIMATION_DURATION = 0.4f;
        private const float GROW_Z = -0.3f;
        private const float BIG_SCALE_FACTOR = 1.4f;
        private const float PULSE_BEGIN_SCALE_FACTOR = 0.9f;
       
        [Inject]
        public DailyBonusZoomAnimationFinishedSignal DailyBonusZoomAnimationFinishedSignal { get; set; }

        [Inject]
        public PlayNormalDailyBonusRewardSignal PlayNormalDailyBonusRewardSignal { get; set; }

        private SpriteRenderer shine;
        private GameObject ticket;
        private Vector3 ticketLocalScale;
        private Vector3 ticketLocalScaleBig;

        public void StartAfterPool()
        {
            var ticketController = GetComponent<DailyBonusTicketController>();
            // Tickets for other days return here without subscribing, so they never animate.
            if (!ticketController.IsActiveDay)
                return;
            shine = ticketController.Shine;
            ticket = ticketController.gameObject;
            // The scale is captured when the ticket leaves the pool; later scales are derived from
            // it.
            ticketLocalScale = ticket.transform.localScale;
            // Only x and y grow, and z is kept: a scale of (1, 1, 1) becomes (1.4, 1.4, 1).
            ticketLocalScaleBig = new Vector3(ticketLocalScale.x * BIG_SCALE_FACTOR, 
                ticketLocalScale.y * BIG_SCALE_FACTOR, 
                ticketLocalScale.z);
            DailyBonusZoomAnimationFinishedSignal.AddListener(OnZoomAnimationFinished);
            PlayNormalDailyBonusRewardSignal.AddListener(PlayFinalGrow);
        }

        public void OnReturnToPool()
        {
            DailyBonusZoomAnimationFinishedSignal.RemoveListener(OnZoomAnimationFinished);
            PlayNormalDailyBonusRewardSignal.RemoveListener(PlayFinalGrow);
            // Removes both listeners before killing the tweens, so a pooled ticket cannot restart
            // its animation.
            DOTween.Kill(this);
        }

        private void OnZoomAnimationFinished()
        {
            PlayGrowAnimation();
        }

        private void PlayGrowAnimation()
        {
            var sequence = DOTween.Sequence();
            sequence.Insert(0, ticket.transform.DOLocalMoveZ(GROW_Z, GROW_ANIMATION_DURATION));
            sequence.Insert(0, ticket.transform.DOScale(ticketLocalScaleBig, GROW_ANIMATION_DURATION));
            // Moving and scaling run in parallel, both inserted at time 0, and the loops start
            // only once both finish.
            sequence.SetTarget(this).OnComplete(PlayShineAnimation);
        }

        private void PlayShineAnimation()
        {
            var shineSequence = DOTween.Sequence();
            shineSequence.Append(shine.DOFade(0.7f, GLOW_ANIMATION_DURATION).SetEase(Ease.InSine));
            shineSequence.Append(shine.DOFade(1, GLOW_ANIMATION_DURATION).SetEase(Ease.InSine));
            // -1 loops without end; the loop stops only through DOTween.Kill(this) in
            // PlayFinalGrow or OnReturnToPool.
            shineSequence.SetLoops(-1).SetTarget(this);

            var pulseSequence = DOTween.Sequence();
            // Pulse low point: with big scale 1.4, x and y drop to 1.4 * 0.9 = 1.26, then return
            // to 1.4.
            pulseSequence.Append(ticket.transform.DOScale(new Vector3(ticketLocalScaleBig.x * PULSE_BEGIN_SCALE_FACTOR,
                                                                      ticketLocalScaleBig.y * PULSE_BEGIN_SCALE_FACTOR,
                                                                      ticketLocalScaleBig.z),
                                                          PULSE_ANIMATION_DURATION).SetEase(Ease.InOutSine));
            pulseSequence.Append(ticket.transform.DOScale(new Vector3(ticketLocalScaleBig.x, 
                                                                      ticketLocalScaleBig.y, 
                                                                      ticketLocalScaleBig.z), 
                                                          PULSE_ANIMATION_DURATION).SetEase(Ease.InOutSine));
            pulseSequence.SetLoops(-1).SetTarget(this);
        }

        private void PlayFinalGrow()
        {
            // Stopping the loops leaves the shine at whatever alpha it had reached; only the scale
            // is settled, to big over 0.4 s.
            DOTween.Kill(this);
            ticket.transform.DOScale(ticketLocalScaleBig, PULSE_ANIMATION_DURATION).SetTarget(this)
                   .SetEase(Ease.InOutSine);
        }
    }
}
