using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// One shared DifficultyParams per level; the fields are static and public, so any caller can
    /// replace them. Values: obstacle speed, spawn interval (s), gravity scale, background,
    /// background ground and ground scroll speeds.
    /// </summary>
    public static class DifficultyLevelsInfo
    {
        public static DifficultyParams easy = new DifficultyParams(2f, 2.5f, 1f, 0.05f, 0.1f, 0.2f);
        public static DifficultyParams medium = new DifficultyParams(2.5f, 2.2f, 1.1f, 0.06f, 0.12f, 0.25f);
        public static DifficultyParams Hard = new DifficultyParams(3f, 1.9f, 1.2f, 0.07f, 0.14f, 0.3f);
        public static DifficultyParams VeryHard = new DifficultyParams(3.5f, 1.6f, 1.3f, 0.08f, 0.16f, 0.35f);
    }
}
