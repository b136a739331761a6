/*
 * String tags for the two score sources, time elapsed and obstacles crossed.
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public static class ScoreType
    {
        public const string PerSecondScore = "PerSecondScore";
        public const string ObstacleCrossedScore = "ObstacleCrossedScore";
    }
}
