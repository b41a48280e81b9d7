/*
 * Dialog element that instantiates the BestOfferImagePanel prefab. It has no Setup override, so
 * the instance is returned just as the prefab defines it.
 */
using Assets.Scripts.Billiards.Modules.Shop.Models;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class BestOfferImageDialogWindowElement : BaseDialogWindowElement
    {
        protected override string PREFAB { get { return "Prefabs/Windows/BestOfferImagePanel"; } }
        private ShopItemVO offer;

        public BestOfferImageDialogWindowElement(ShopItemVO offer)
        {
            this.offer = offer;
        }
    }
}
