using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Every difficulty method is empty, so calling it does nothing.
    /// </summary>
    public class DifficultManager : MonoBehaviour
    {
        public void SetDifficulty()
        {
        }

        #region EXTRA

        public void SetDifficultyToEasy()
        {
        }

        public void SetDifficultyToMedium()
        {
        }

        public void SetDifficultyToHard()
        {
        }

        public void SetDifficultyToVeryHard()
        {
        }

        #endregion
    }
}
