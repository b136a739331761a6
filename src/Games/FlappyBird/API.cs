using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// The strings are identical to ColorTap.API and Cysariopali.API but are declared separately
    /// for each game.
    /// </summary>
    public static class API
    {
        public const string GameStart = "Start";
        public const string SubmitScore = "SubmitScore";
        public const string GameEnd = "GameEnd";
    }
}
