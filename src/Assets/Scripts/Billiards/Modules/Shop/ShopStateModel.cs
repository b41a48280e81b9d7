/*
 * Holds the current shop type, which can be changed only through SetShopState.
 */
namespace Assets.Scripts.Billiards.Modules.Shop
{
    public class ShopStateModel
    {
        public ShopType ShopState { get; private set; }

        public void SetShopState(ShopType shopType)
        {
            ShopState = shopType;
        }
    }
}
