/*
 * String constants for API calls, game states, end results and sound status, plus enums for events
 * between platform and game. The constants are plain strings, so callers compare text and a typo
 * is not caught by the compiler.
 */
namespace Daadi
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
        public const string GameStarted = "GameStarted";
        public const string GameOver = "GameOver";
    }

    public static class GameEnd
    {
        public const string Win = "Win";
        /// <summary>
        /// The field is named Loss but holds "Lose", so anything comparing against this outcome
        /// must use the constant rather than the field name.
        /// </summary>
        public const string Loss = "Lose";
        public const string Quit = "Quit";
    }

    public static class SoundStatus
    {
        public const string On = "On";
        public const string Off = "Off";
    }

    /// <summary>
    /// The misspelt "Platfrom" is part of the type name and must be used as written.
    /// </summary>
    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        GameEnd
    }
 
}
