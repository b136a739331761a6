/*
 * String reasons a game can end. Loss holds the value "Lose", not "Loss".
 */
using UnityEngine;

namespace Games.Cysariopali
{
    public static class GameEnd
    {
        public const string Win = "Win";
        public const string Loss = "Lose";
        public const string Quit = "Quit";
        public const string Timer = "Timer";
    }
}
