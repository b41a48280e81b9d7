/*
 * Immutable payload pairing a shop ItemType with its long count; both readonly fields are set
 * once, in the constructor.
 */
using Assets.Scripts.Billiards.Modules.Shop;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShopItemsCountChangedSignalVO
    {
        public readonly ItemType itemType;
        public readonly long itemCount;

        public ShopItemsCountChangedSignalVO(ItemType itemType, long itemCount)
        {
            this.itemType = itemType;
            this.itemCount = itemCount;
        }
    }
}
