using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Static access to the current difficulty; CurrentLevelInfo can be set only inside this class.
    /// </summary>
    public class DifficultyCtrl
    {
        private static DifficultyParams currentLevelInfo;

        public static DifficultyParams CurrentLevelInfo
        {
            get { return DifficultyCtrl.currentLevelInfo; }
            private set { DifficultyCtrl.currentLevelInfo = value; }
        }

        /// <summary>
        /// Raised with the new level's values each time the difficulty is set.
        /// </summary>
        public static UnityEngine.Events.UnityEvent<DifficultyParams> OnChangeInDifficulty;

        /// <summary>
        /// Set game difficulty level
        /// </summary>
        public static void SetDifficultyLevel(DifficultyLevel newDifficulty)
        {
            CurrentLevelInfo = newDifficulty == DifficultyLevel.Easy ? DifficultyLevelsInfo.easy
                : newDifficulty == DifficultyLevel.Medium ? DifficultyLevelsInfo.medium
                : newDifficulty == DifficultyLevel.Hard ? DifficultyLevelsInfo.Hard : DifficultyLevelsInfo.VeryHard;
            OnChangeInDifficulty.Invoke(CurrentLevelInfo);
        }

        /// <summary>
        /// The game starts on Easy.
        /// </summary>
        static DifficultyCtrl()
        {
            OnChangeInDifficulty = new UnityEngine.Events.UnityEvent<DifficultyParams>();
            CurrentLevelInfo = DifficultyLevelsInfo.easy;
        }
    }
}
