using Launcher.PlatformCommunication;

namespace DynamicGames
{
    /// <summary>
    /// Launch settings of a dynamic game (content gameType "2").
    /// </summary>
    public static class DynamicGameConfig
    {
        public static string gameId;
        public static string gamePackCode;
        public static string level;
        public static string plateformType;
        public static string gameType;
        public static TimezoneInfo timezone;
        public static string tournamentEndTime;
    }
}
