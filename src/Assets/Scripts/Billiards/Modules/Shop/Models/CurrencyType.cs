/*
 * The two currencies that a shop cue price can be in.
 */
namespace Assets.Scripts.Billiards.Modules.Shop.Models
{
    public enum CurrencyType
    {
        GAMECHIPS,
        GOLD
    }
}
