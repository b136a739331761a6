/*
 * Holds compile-time string constants for the Color Tap game: markers, a separator and camelCase
 * field names for log entries, game-over and sound keys, and six question titles. Since they are
 * const, referencing code compiles their values in directly. CurrentScore must stay tied to
 * Globals.currentScorePlayerPrefKey, which therefore has to remain a constant too.
 */
namespace Games.ColorTap
{
    /// <summary>
    /// Log labels and markers, the score's PlayerPrefs key and the question titles.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Begin and end markers form a pair.
        /// </summary>
        public const string BeginAPI = "BEGIN";
        public const string EndAPI = "END";
        public const string DefaultSeperator = "|";
        /// <summary>
        /// Values mostly match member names in camelCase, but QuestionTitle maps to "titleQuestion"
        /// and LogStacktrace to "stackTrace".
        /// </summary>
        public const string LogType = "logType";
        public const string GameState = "gameState";
        public const string TutorialCurrentScreen = "tutorialCurrentScreen";
        public const string TutorialScreenTotalCount = "tutorialScreenTotalCount";
        public const string PrevScore = "prevScore";
        public const string CurrScore = "currScore";
        public const string APICall = "APICall";
        public const string MaxTimeForQuestion = "maxTimeForQuestion";
        public const string RemainingTime = "remainingTime";
        public const string MaxScoreForQuestion = "maxScoreForQuestion";
        public const string QuestionTitle = "titleQuestion";
        public const string SelectedColor = "selectedColor";
        public const string SelectedText = "selectedText";
        public const string BestScore = "bestScore";
        public const string LogString = "logString";
        public const string LogStacktrace = "stackTrace";

        /// <summary>
        /// These values are PascalCase, unlike the camelCase field names above.
        /// </summary>
        public const string GameOver = "GameOver";
        public const string SoundStatus = "SoundStatus";
        /// <summary>
        /// Upper-case values sit beside SoundStatus.
        /// </summary>
        public const string SoundStatusOn = "ON";
        public const string SoundStatusOff = "OFF";
        /// <summary>The key the end panel reads the score from.</summary>
        public const string CurrentScore = Globals.currentScorePlayerPrefKey;

        /// <summary>
        /// Three pairs of titles, each pair swapping the roles of color and word.
        /// </summary>
        public const string PointToTheColorInTheWord = "Point to the color in the word";
        public const string PointToTheWordInTheColor = "Point to the word in the color";
        public const string PointColorMatchingAnyWord = "Point to the color matching any word";
        public const string PointWordMatchingAnyColor = "Point to the word matching any color";
        public const string PointColorMatchingWithDifferentWord = "Point to the color matching with a different word";
        public const string PointWordMatchingWithDifferentColor = "Point to the word matching with a different color";
    }
}
