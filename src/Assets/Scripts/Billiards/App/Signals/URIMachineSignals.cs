/*
 * Signals for the root start and for showing, closing, activating and switching the shop;
 * ShopStateChangedSignal carries the new ShopType.
 */
using strange.extensions.signal.impl;
using Assets.Scripts.Billiards.Modules.Shop;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class RootStartSignal : Signal{}

    public class ShowShopSignal : Signal { }
    public class ShopClosedSignal : Signal { }
    public class ShopStateChangedSignal : Signal<ShopType> { }
    public class CloseShopSignal : Signal { }
	public class ShopActivatedSignal : Signal{ }
}
