/*
 * Gives the current time, or the current time shifted by a duration, as fractional milliseconds
 * after the Unix epoch in UTC, so stored values compare correctly whatever the local time zone.
 */
using System;

namespace Custom.Utils
{
    public static class TimeUtils
    {
        public static readonly DateTime EPOCH_TIME = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double GetExpiryTimeInMilliSeconds(double milliseconds)
        {
            // UTC milliseconds since 1970.
            return (DateTime.UtcNow.AddMilliseconds(milliseconds) - EPOCH_TIME).TotalMilliseconds;
        }

        public static double GetCurrTimeInMilliSeconds()
        {
            return (DateTime.UtcNow - EPOCH_TIME).TotalMilliseconds;
        }
    }
}
