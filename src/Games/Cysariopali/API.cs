/*
 * String constants naming this game's start, score-submit and end messages.
 */
using UnityEngine;

namespace Games.Cysariopali
{
    public static class API
    {
        public const string GameStart = "Start";
        public const string SubmitScore = "SubmitScore";
        public const string GameEnd = "GameEnd";
    }
}
