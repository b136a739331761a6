/*
 * String names for the three tutorial phases and the playing phase. Each value equals its constant
 * name.
 */
using Games.ColorTap;
using UnityEngine;

namespace Games.ColorTap
{
    public static class Gamestate
    {
        public const string TutorialStart = "TutorialStart";
        public const string TutorialInProgress = "TutorialInProgress";
        public const string TutorialEnd = "TutorialEnd";
        public const string GamePlaying = "GamePlaying";
    }
}
