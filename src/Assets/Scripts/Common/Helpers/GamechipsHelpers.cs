/*
 * Converts coin counts to gamechips and formats numbers with comma thousands separators. For
 * example, 1234567 becomes 1,234,567.
 */
using System.Globalization;
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Common.Helpers
{
    public static class GamechipsHelpers
    {
        public static string NumberWithFormat(long number)
        {
            return number.ToString("#,0", CultureInfo.InvariantCulture);
        }

        public static long RealGamechipsValue(this int coins)
        {
            // Widening coins to long before multiplying keeps large products from overflowing int.
            return (long)coins * ConfigModel.COINS_TO_GAMECHIPS_MULTIPLIER;
        }

        public static string RealGamechipsWithFormat(int coins)
        {
            return NumberWithFormat(coins.RealGamechipsValue());
        }
    }
}
