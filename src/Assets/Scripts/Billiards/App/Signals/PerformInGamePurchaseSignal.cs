/*
 * StrangeIoC signal carrying a shop item and the PurchasePlaces value that records where the
 * purchase was started.
 */
using Assets.Scripts.Billiards.Modules.Shop.Models;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class PerformInGamePurchaseSignal : Signal<ShopItemBaseVO, PurchasePlaces>
    {
        public PerformInGamePurchaseSignal() : base() { }
    }
}
