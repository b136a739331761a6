/*
 * String names for the game phases: three tutorial stages, then game started and game over. Each
 * value equals its constant name.
 */
using Games.FlappyBird;
using UnityEngine;

namespace Games.FlappyBird
{
    public static class Gamestate
    {
        public const string TutorialStart = "TutorialStart";
        public const string TutorialInProgress = "TutorialInProgress";
        public const string TutorialEnd = "TutorialEnd";
        public const string GameStarted = "GameStarted";
        public const string GameOver = "GameOver";
    }
}
