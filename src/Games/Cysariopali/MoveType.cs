/*
 * String tags classifying a move as normal, snake bite, ladder or star.
 */
using UnityEngine;

namespace Games.Cysariopali
{
    public static class MoveType
    {
        public const string Normal = "Normal";
        public const string SnakeBite = "SnakeBite";
        public const string Ladder = "Ladder";
        public const string Star = "Star";
    }
}
