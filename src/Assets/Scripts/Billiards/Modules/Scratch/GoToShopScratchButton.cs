/*
 * Drives a button on the scratch-card screen that sends the player to the scratch-card shop once
 * no cards remain. It listens to the inventory's scratch-card count and relabels itself with the
 * uppercase buy text when that count reaches zero. On click it sets the shop to the scratches tab
 * and then dispatches the show-shop signal.
 */
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using System;
using Assets.Scripts.Billiards.Modules.Shop;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Models;
using UnityEngine.Purchasing.MiniJSON;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class GoToShopScratchButton : StrangeBehaviour
    {

        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }
        [Inject] public ShopStateModel ShopStateModel { get; set; }
        [Inject] public ShowShopSignal ShowShopSignal { get; set; }
        [Inject] public IVocabularyService VocabularyService { get; set; }

        [SerializeField] private Text label;

        protected override void Start()
        {
            base.Start();

            // Subscribed in Start and removed in OnDestroy, so the label follows every count
            // change while the object lives.
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ParametrizedValueChanged += OnScratchCountChanged;
            UpdateLabel();
        }

        private void OnScratchCountChanged(NotifiableValue<long> count)
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            // Only the zero case writes the label; any other count leaves the existing text
            // unchanged.
            if (PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value == 0)
            {
                label.text = VocabularyService.GetIDS("IDS_BUY").ToUpper();
            }
        }

        public void OnClick()
        {
            // Uses <= 0, so a negative count also opens the shop. The shop state is set before the
            // dispatch, so it is already in place when the signal's listeners run.
            if (PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value <= 0)
            {
                ShopStateModel.SetShopState(ShopType.SCRATCHES);
                ShowShopSignal.Dispatch();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ParametrizedValueChanged -= OnScratchCountChanged;
        }
    }
}
