/*
 * String constants for API calls, chop targets, game states, end results and sound status,
 * compared as plain text by callers.
 */
namespace FruitMandi
{

    public static class API
    { 
        public const string GameStart = "Start";

        public const string SubmitScore = "SubmitScore";
        public const string GameEnd = "GameEnd";
    }
    /// <summary>
    /// Separates a chop on a fruit from a chop on a bomb by string value.
    /// </summary>
    public static class Chop
    { 
        public const string Fruit= "Fruit";

        public const string Bomb = "Bomb";
    }

    public static class Gamestate
    {
        public const string TutorialStart = "TutorialStart";
        public const string TutorialEnd = "TutorialEnd";
        public const string Playing = "Playing";
        public const string GameOver = "GameOver";
    }

    public static class GameEnd
    {
        public const string Win = "Win";
        /// <summary>
        /// Named Loss but holds "Lose".
        /// </summary>
        public const string Loss = "Lose";
        public const string Quit = "Quit";
        /// <summary>
        /// A fourth end outcome besides win, loss and quit, named Timer.
        /// </summary>
        public const string Timer="Timer";
    }

    public static class SoundStatus
    {
        public const string On = "On";
        public const string Off = "Off";
    }

}
