using UnityEngine;

namespace Daadi
{
    /// <summary>
    /// The board's fixed numbers: pieces per side and the points of a capture.
    /// </summary>
    public static class GameSettings
    {
        public static int GetPieceCount() => 9;

        /// <summary>The time bonus of a capture made with no time left (the Lerp floor).</summary>
        public static int GetBonusScore() => 2;

        public static int GetRemovePieceScore() => 10;

        /// <summary>The timer icon's pulse, 0..1 once a second.</summary>
        public static float GetScaleByTime(float secondsLeft) => Mathf.PingPong(secondsLeft * 2f, 1f);
    }

    public enum GameMode
    {
        PlayerVsPlayer,
        PlayerVsAI
    }

    /// <summary>NA for a game against a person; the AI levels are 0 based.</summary>
    public enum DifficultyLevel
    {
        NA = -1,
        Easy,
        Medium,
        Hard
    }
}
