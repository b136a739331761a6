using System;

namespace Spaceninja
{
    public static class CountryUtility
    {
        /// <summary>
        /// The time zone of the device's region (e.g. "Asia UTC+05:30").
        /// </summary>
        public static string GetTimeZone(string local)
        {
            TimeSpan offset = TimeZoneInfo.Local.BaseUtcOffset;
            return local + " UTC" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm");
        }
    }
}
