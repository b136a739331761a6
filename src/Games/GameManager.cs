using UnityEngine;

namespace Games
{
    /// <summary>
    /// The game scene's keeper of the player's lives for a replay; the log manager of the replay
    /// sits on the same object.
    /// </summary>
    [RequireComponent(typeof(DataLoggingManager))]
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>Spends one of the player's lives (KeyParameter.allowed_games_count) and returns those left.</summary>
        public int DecreaseandGetLives()
        {
            return --KeyParameter.allowed_games_count;
        }
    }
}
