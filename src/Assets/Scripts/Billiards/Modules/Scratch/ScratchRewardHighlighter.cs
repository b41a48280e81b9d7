/*
 * Pulses a cell's symbol when the awarded symbol matches it. SymbolNumber is set by Scratch when
 * the layout is loaded. On ScratchcardAwardedSignal, a matching cell starts an endless scale yoyo.
 * The pulse stops on NextScratchSignal, on return to the pool, on window activation and on
 * destruction.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchRewardHighlighter : StrangeBehaviour, IWindowActivate, IForceInject, IPoolableBehaviour
    {
        [Inject] public ScratchcardAwardedSignal ScratchcardAwardedSignal { get; set; }
        [Inject] public NextScratchSignal NextScratchSignal { get; set; }

        private Tweener highlightingAnimation;
        public int SymbolNumber { get; set; }

        protected override void Start()
        {
            base.Start();
            ScratchcardAwardedSignal.AddListener(OnScratchcardAwarded);
            NextScratchSignal.AddListener(OnNextScratch);
        }

        private void OnScratchcardAwarded(ScratchcardAwardedSignalVO signalVO)
        {
            // Every cell holding the awarded symbol reacts, so with three matching cells all three
            // pulse.
            if (signalVO.symbolNumber == SymbolNumber)
            {
                Highlight();
            }
        }

        private void OnNextScratch()
        {
            StopHighlighting();
        }

        private void StopHighlighting()
        {
            if (highlightingAnimation != null)
            {
                // Rewinding before killing puts the transform back at its scale from before the
                // tween, so the cell is not left shrunk.
                highlightingAnimation.Rewind(true);
                highlightingAnimation.Kill(true);
                highlightingAnimation = null;
            }
        }

        private void Highlight()
        {
            // Scales between the current size and 0.9 every half second, looping forever until
            // stopped.
            highlightingAnimation = transform.DOScale(0.9f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            StopHighlighting();
            ScratchcardAwardedSignal.RemoveListener(OnScratchcardAwarded);
            NextScratchSignal.RemoveListener(OnNextScratch);
        }

        public void StartAfterPool()
        {
        }

        public void OnReturnToPool()
        {
            StopHighlighting();
        }

        public void Activate()
        {
            StopHighlighting();
            // Scale is set to 1 after stopping, so the cell starts each activation at full size.
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
