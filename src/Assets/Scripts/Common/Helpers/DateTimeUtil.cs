/*
 * Converts between Unix timestamps in whole seconds and DateTime values, measured from a UTC
 * epoch.
 */
namespace Assets.Scripts.Common.Helpers
{
    using System;

    /// <summary> DateTime functions </summary>
    public class DateTimeUtil
    {
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            return UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
        }

        public static long ToUnixTimestamp(DateTime time)
        {
            // Converting to UTC first makes local and UTC inputs agree, and the cast drops
            // fractional seconds.
            return (long)time.ToUniversalTime().Subtract(UnixEpoch).TotalSeconds;
        }
    }
}
