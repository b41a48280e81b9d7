/*
 * Lists the kinds of goods a purchase can be for.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum PurchasedItems
    {
        Cue,
        Tricks,
        Coins,
        Gold,
        Scratchcards
    }
}
