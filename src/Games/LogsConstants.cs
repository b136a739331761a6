/*
 * Shared log label strings grouped by API call, game state and end reason, plus a QuitReasons
 * enum.
 */
namespace Games
{
    public static class LogsConstants
    {
        public static class API
        {
            public const string GameStart = "Start";
            public const string SubmitScore = "SubmitScore";
            public const string GameEnd = "GameEnd";
        }

        public static class Gamestate
        {
            public const string TutorialStart = "TutorialStart";
            public const string TutorialInProgress = "TutorialInProgress";
            public const string TutorialEnd = "TutorialEnd";
            public const string Playing = "Playing";
            public const string GameOver = "GameOver";
        }

        public static class GameEnd
        {
            /// <summary>
            /// GameEnd here holds only Quit, unlike the per-game classes that also have Win and
            /// Loss.
            /// </summary>
            public const string Quit = "Quit";
        }
    }

    /// <summary>
    /// Implicit values run from Quit = 0 to NORMAL = 4. The names mix casing, and ToString gives
    /// them exactly as written.
    /// </summary>
    public enum QuitReasons
    {
        Quit,
        GameOver,
        WIN,
        LOSS,
        NORMAL
    }
}
