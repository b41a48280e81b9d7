/*
 * Shop entry for a cue, holding its status, its price currency and a long price.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.Models
{
    public class ShopCueItemVO : ShopItemBaseVO
    {
        public CueItemStatus CueItemStatus { get; set; }

        public CurrencyType Currency { get; set; }

        public long Price { get; set; }
    }
}
