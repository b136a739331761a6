/*
 * Compile-time tuning values for ColorTap. Besides a life count, each of the four modes has a
 * score cap and an answer time limit, and the cap rises from 2000 to 10000 as the limit falls from
 * 10 to 4.
 */
using UnityEngine;

namespace Games.ColorTap
{
    public static class Constants
    {
        public const int MAX_LIVES = 3;

        [Header("EASY MODE")]
        public const int EASY_MAX_SCORE = 2000;
        public const int EASY_MAX_TIME_TO_ANS = 10;

        [Header("MEDIUM MODE")]
        public const int MEDIUM_MAX_SCORE = 4000;
        public const int MEDIUM_MAX_TIME_TO_ANS = 8;

        [Header("HARD MODE")]
        public const int HARD_MAX_SCORE = 8000;
        public const int HARD_MAX_TIME_TO_ANS = 5;

        [Header("VHARD MODE")]
        public const int VHARD_MAX_SCORE = 10000;
        public const int VHARD_MAX_TIME_TO_ANS = 4;

        public const float TIME_TO_WAIT_FOR_NEXT_QUTN = 0.2f;
    }
}
