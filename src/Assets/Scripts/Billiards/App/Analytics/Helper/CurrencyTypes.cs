/*
 * Analytics names for the two currencies, coins and gold.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum CurrencyTypes
    {
        Coins,
        Gold
    }
}
