/*
 * Base for counter icons that react to a signal chosen by the subclass. On each dispatch it spawns
 * bonus items at the collect button and flies them to this icon. It listens from Start and stops
 * listening in OnDestroy if it registered with the context.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters
{
    public abstract class CounterAnimationIcon : StrangeBehaviour
    {
        [SerializeField]
        private GameObject bonusItemPrefab;

        protected abstract Signal<BonusAnimationSignalVO> StartCounterBonusAnimationSignal { get; }

        protected override void Start()
        {
            base.Start();
            StartCounterBonusAnimationSignal.AddListener(OnStartCounterBonusAnimation);
        }

        protected override void OnDestroy()
        {
            if (registeredWithContext)
            {
                StartCounterBonusAnimationSignal.RemoveListener(OnStartCounterBonusAnimation);
            }
            base.OnDestroy();
        }

        private void OnStartCounterBonusAnimation(BonusAnimationSignalVO signalVO)
        {
            // Spreads start times over animationTime: with 5 items and 1 s, item i starts after
            // i·0.2 s and each flight lasts 1 s. A count of zero spawns nothing.
            for (int i = 0; i < signalVO.bonusItemsCount; i++)
            {
                var item = Instantiate(bonusItemPrefab);
                // Parented beside the icon without keeping its world position, then placed at the
                // button's world position.
                item.transform.SetParent(transform.parent, false);
                item.transform.position = signalVO.collectButtonPosition;
                // Each item destroys itself when its own tween completes.
                item.transform.DOMove(transform.position, signalVO.animationTime).SetDelay(i * signalVO.animationTime / signalVO.bonusItemsCount)
                    .OnComplete(() => Destroy(item));
            }
        }
    }
}
