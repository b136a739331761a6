using System.Collections;
using TMPro;
using UnityEngine;

namespace Games.FlappyBird
{
    public class ScoreManager : MonoBehaviour
    {
        /// <summary>
        /// Static reference, shared by every ScoreManager instance.
        /// </summary>
        public static ScoreManager instance;

        public TextMeshProUGUI scoreText;

        private int score;

        private int prevScore;

        private void Awake()
        {
            instance = this;
        }

        public void StartScoreCalculation()
        {
            UpdateScores();
            StartCoroutine(IncrementScorePerSecond());
        }

        public void StopScoreCalculation()
        {
            StopAllCoroutines();
            UpdateScores();
        }

        /// <summary>
        /// The isObstacleScore flag separates obstacle points from time points in the log; the
        /// label counts up to the new score.
        /// </summary>
        public void UpdateScore(int scoreToAdd, bool isObstacleScore)
        {
            prevScore = score;
            score += scoreToAdd;
            GameService.Instance.LogsCtrl.WriteCSV(GameLogType.ScoreUpdate, prevScore: prevScore.ToString(), currentScore: score.ToString(),
                gameState: isObstacleScore ? ScoreType.ObstacleCrossedScore : ScoreType.PerSecondScore);
            StartCoroutine(KeepUpdatingScore());
        }

        /// <summary>
        /// One point each second.
        /// </summary>
        private IEnumerator IncrementScorePerSecond()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);
                UpdateScore(1, false);
            }
        }

        /// <summary>
        /// Counts the label up one point a frame until it shows the score.
        /// </summary>
        public IEnumerator KeepUpdatingScore()
        {
            while (int.Parse(scoreText.text) < score)
            {
                scoreText.text = (int.Parse(scoreText.text) + 1).ToString();
                yield return null;
            }
        }

        public void UpdateScores()
        {
            scoreText.text = score.ToString();
        }

        public int GetScore()
        {
            return score;
        }
    }
}
