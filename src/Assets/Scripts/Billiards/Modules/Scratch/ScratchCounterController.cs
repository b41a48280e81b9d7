/*
 * Shows the player's scratch-card count on a CounterValueChanger and offers a plus button that
 * opens the shop on the scratches tab. The counter is seeded from the inventory in Start. After
 * that it is updated from ScratchCardsCountChangedSignal, which carries the new count.
 */
using UnityEngine;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Shop;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchCounterController : StrangeBehaviour
    {
        [SerializeField] private GameObject ScratchCounterText;

        private CounterValueChanger valueChanger;

        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }
        [Inject] public ScratchCardsCountChangedSignal ScratchCardsCountChanged { get; set; }
        [Inject] public ShopStateModel ShopStateModel { get; set; }
        [Inject] public ShowShopSignal ShowShopSignal { get; set; }

        protected override void Start()
        {
            base.Start();
            // Looked up before the listener is added, since both the seeding and every signal use
            // valueChanger.
            valueChanger = ScratchCounterText.GetComponent<CounterValueChanger>();

            ScratchCardsCountChanged.AddListener(OnScratchCardsValueChanged);
            valueChanger.SetValue(PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value);
        }

        protected override void OnDestroy()
        {
            // Removes the listener added in Start, so the signal no longer reaches this object.
            ScratchCardsCountChanged.RemoveListener(OnScratchCardsValueChanged);
            base.OnDestroy();
        }

        private void OnScratchCardsValueChanged(long value)
        {
            valueChanger.SetValue(value);
        }

        public void OnPlusButtonClicked()
        {
            // The shop state is set before dispatching, so it is in place when the signal's
            // listeners run.
            ShopStateModel.SetShopState(ShopType.SCRATCHES);
            ShowShopSignal.Dispatch();
        }
    }
}
