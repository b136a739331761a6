/*
 * String reasons a game can end. Loss holds the value "Lose".
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public static class GameEnd
    {
        public const string Win = "Win";
        public const string Loss = "Lose";
        public const string Quit = "Quit";
    }
}
