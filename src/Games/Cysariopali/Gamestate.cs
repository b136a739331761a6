/*
 * String names for the four game phases, from tutorial start through play to game over.
 */
using Games.Cysariopali;

namespace Games.Cysariopali
{
    public static class Gamestate
    {
        public const string TutorialStart = "TutorialStart";
        public const string TutorialEnd = "TutorialEnd";
        public const string Playing = "Playing";
        public const string GameOver = "GameOver";
    }
}
