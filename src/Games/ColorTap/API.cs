/*
 * String constants naming the start, score-submit and end messages.
 */
using UnityEngine;

namespace Games.ColorTap
{
    public static class API
    {
        public const string GameStart = "Start";
        public const string SubmitScore = "SubmitScore";
        public const string GameEnd = "GameEnd";
    }
}
