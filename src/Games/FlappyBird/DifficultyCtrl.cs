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
        /// Not created by the static constructor, so it stays null unless assigned elsewhere.
        /// </summary>
        public static UnityEngine.Events.UnityEvent<DifficultyParams> OnChangeInDifficulty;

        /// <summary>
        /// Set game difficulty level
        /// </summary>
        public static void SetDifficultyLevel(DifficultyLevel newDifficulty)
        {
        }

        static DifficultyCtrl()
        {
        }
    }
}
