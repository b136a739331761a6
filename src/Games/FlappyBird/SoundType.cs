/*
 * String names for the jump, score and hit sounds.
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public static class SoundType
    {
        public const string Jump = "Jump";
        public const string Score = "Score";
        public const string Hit = "Hit";
    }
}
