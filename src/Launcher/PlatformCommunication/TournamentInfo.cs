/*
 * Serializable tournament timing data: start and end times as strings, a timezone holding its hour
 * offset as text, and remaining seconds.
 */
using System;

namespace Launcher.PlatformCommunication
{
    [Serializable]
    public class TournamentInfo
    {
        public string startDateTime;
        public string endDateTime;
        public TimezoneInfo timezone;
        /// <summary>Seconds.</summary>
        public int timeRemaining;
    }

    [Serializable]
    public class TimezoneInfo
    {
        /// <summary>The offset in hours, as "+05" or "5".</summary>
        public string hours;
    }
}
