using System.Globalization;

namespace Assets.Scripts.Common.Helpers
{
    public static class GamechipsHelpers
    {
        public static string NumberWithFormat(long number)
        {
            return number.ToString("#,0", CultureInfo.InvariantCulture);
        }

        public static string RealGamechipsWithFormat(long gamechips)
        {
            return NumberWithFormat(gamechips);
        }
    }
}
