using System;

namespace Custom.Utils
{
    public static class TimeUtils
    {
        public static readonly DateTime EPOCH_TIME = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double GetExpiryTimeInMilliSeconds(double milliseconds)
        {
            // Subtraction ignores DateTimeKind, so local wall-clock time is counted from 1970, not
            // UTC milliseconds.
            return (DateTime.Now.AddMilliseconds(milliseconds) - EPOCH_TIME).TotalMilliseconds;
        }

        public static double GetCurrTimeInMilliSeconds()
        {
            return (DateTime.Now - EPOCH_TIME).TotalMilliseconds;
        }
    }
}
