using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// One shared DifficultyParams per level; the fields are static and public, so any caller can
    /// replace them and nothing here assigns them.
    /// </summary>
    public static class DifficultyLevelsInfo
    {
        public static DifficultyParams easy;
        public static DifficultyParams medium;
        public static DifficultyParams Hard;
        public static DifficultyParams VeryHard;
    }
}
