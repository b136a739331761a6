/*
 * Gives every question the same 20-second limit and 200-point maximum, whatever count is passed
 * in.
 */
using UnityEngine;

namespace Games.ColorTap
{
    public static class Utils
    {
        public static int GetTimeForTheQuestion(int questionCount)
        {
            return 20;
        }

        public static int GetMaxScoreForTheQuestion(int questionCount)
        {
            return 200;
        }
    }
}
