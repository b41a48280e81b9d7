/*
 * Parameterless StrangeIoC signal, so its listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Shop
{
    public class ShopContentSwitchedSignal : Signal
    {
        public ShopContentSwitchedSignal() : base() { }
    }
}
