using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// The results canvas: after the reward, it marks a new best score.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class GameOverCanvas : MonoBehaviour
    {
        public static GameOverCanvas instance;

        public GameObject newRecord;

        private void Awake()
        {
            instance = this;
        }

        public void ENTER_NEW_RECORD()
        {
            newRecord.SetActive(GameManager.FinalScore > 0 && GameManager.FinalScore >= MFloat.HighScore.Value);
        }
    }
}
