using TMPro;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// The state of the run: halted (gamePaused) before it starts and after the bird dies; its
    /// score, the best, and how many times it was started (continueCount: 1 for the first run).
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        public static int FinalScore;
        public static float FinalStarRating;
        /// <summary>
        /// Points a reward star is worth.
        /// </summary>
        public static int worth = 1;

        public GameObject tutorialPanel;
        public int tutorialTextCounter;
        public AudioClip gameOverSound, starObtain;
        public TextMeshProUGUI scoreText;
        public Rigidbody2D playerBody;
        public int continueCount, theScore, highScore;
        public bool gamePaused = true;

        private void Awake()
        {
            instance = this;
            MFloat.LoadValues();
            highScore = (int)MFloat.HighScore.Value;
        }

        /// <summary>
        /// Starts the run, or continues it after a death: time runs, pipes spawn and the score
        /// counts again.
        /// </summary>
        public void ResumeGame()
        {
            continueCount++;
            gamePaused = false;
            Time.timeScale = 1;
            FindObjectOfType<ObstacleSpawner>(true).gameObject.SetActive(true);
            ScoreManager.instance.StartScoreCalculation();
        }

        /// <summary>
        /// Halts the run once: spawning and the score stop, and the game over shows its score.
        /// </summary>
        public void PlayerDead()
        {
            if (gamePaused)
                return;
            gamePaused = true;
            FindObjectOfType<ObstacleSpawner>().gameObject.SetActive(false);
            ScoreManager.instance.StopScoreCalculation();
            theScore = ScoreManager.instance.GetScore();
            FindObjectOfType<GameOverCtrl>().GameOver();
        }
    }
}
