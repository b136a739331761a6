using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Picks the difficulty of the run; DifficultyCtrl tells the listeners.
    /// </summary>
    public class DifficultManager : MonoBehaviour
    {
        /// <summary>
        /// The current level (stored zero based) picks the difficulty: Easy, Medium, Hard, and
        /// VeryHard from the fourth level on.
        /// </summary>
        public void SetDifficulty()
        {
            DifficultyCtrl.SetDifficultyLevel((DifficultyLevel)Mathf.Min(PlayerPrefs.GetInt(Globals.currentLevelPlayerPrefKey), (int)DifficultyLevel.VeryHard));
        }

        #region EXTRA

        public void SetDifficultyToEasy()
        {
            DifficultyCtrl.SetDifficultyLevel(DifficultyLevel.Easy);
        }

        public void SetDifficultyToMedium()
        {
            DifficultyCtrl.SetDifficultyLevel(DifficultyLevel.Medium);
        }

        public void SetDifficultyToHard()
        {
            DifficultyCtrl.SetDifficultyLevel(DifficultyLevel.Hard);
        }

        public void SetDifficultyToVeryHard()
        {
            DifficultyCtrl.SetDifficultyLevel(DifficultyLevel.VeryHard);
        }

        #endregion
    }
}
