using UnityEngine;

namespace Games.ColorTap
{
    public static class Utils
    {
        /// <summary>
        /// Every question gets 20 seconds and 200 points; questionCount is not read.
        /// </summary>
        public static int GetTimeForTheQuestion(int questionCount)
        {
            int time = 20;
            return time;
        }

        public static int GetMaxScoreForTheQuestion(int questionCount)
        {
            int time = 200;
            return time;
        }
    }
}
