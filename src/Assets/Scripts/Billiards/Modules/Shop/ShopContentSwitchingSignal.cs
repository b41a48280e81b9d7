/*
 * Parameterless StrangeIoC signal whose dispatches carry no payload.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Shop
{
    public class ShopContentSwitchingSignal : Signal
    {
        public ShopContentSwitchingSignal() : base() { }
    }
}
