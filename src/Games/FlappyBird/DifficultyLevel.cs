/*
 * Four difficulty levels, numbered 0 (Easy) to 3 (VeryHard).
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public enum DifficultyLevel
    {
        Easy,
        Medium,
        Hard,
        VeryHard,
    }
}
