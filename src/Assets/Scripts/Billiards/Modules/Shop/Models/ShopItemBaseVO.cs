/*
 * Empty base type shared by the shop item value objects.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.Models
{
    public class ShopItemBaseVO
    {
    }
}
