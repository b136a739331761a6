using UnityEngine;
using UnityEngine.SceneManagement;

namespace Games
{
    /// <summary>
    /// PlayerPrefs keys and texts shared by the games' start and end panels.
    /// </summary>
    public static class Globals
    {
        public const string currentScorePlayerPrefKey = "CurrentScore";
        /// <summary>The current level, stored zero based.</summary>
        public const string currentLevelPlayerPrefKey = "CurrentLevel";
        public const string levelSetPlayerPrefKey = "CurrentLevelSet";
        public const string lifeOverTitleStr = Constants.OUTOFLIVESTEXT;
        public const string lifeOverDescriptionStr = DisplayMsgs.noLives;
        public const string homeBtnStr = Constants.HOMEBTNTEXT;

        /// <summary>Each game keeps its own best score, under its scene's name.</summary>
        public static string highScorePlayerPrefKey => "HighScore_" + SceneManager.GetActiveScene().name;

        public static int GetLevelSetNum()
        {
            return PlayerPrefs.GetInt(levelSetPlayerPrefKey);
        }
    }
}
