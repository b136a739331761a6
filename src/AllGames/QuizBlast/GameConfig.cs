using Launcher.PlatformCommunication;

namespace AllGames.QuizBlast
{
    /// <summary>
    /// Launch settings of a quiz game (content gameType "1").
    /// </summary>
    public static class GameConfig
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
