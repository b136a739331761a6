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
        }

        public void StartScoreCalculation()
        {
        }

        public void StopScoreCalculation()
        {
        }

        /// <summary>
        /// The isObstacleScore flag separates obstacle points from time points.
        /// </summary>
        public void UpdateScore(int scoreToAdd, bool isObstacleScore)
        {
        }

        /// <summary>
        /// Returns null, so StartCoroutine on it gets no enumerator to run.
        /// </summary>
        private IEnumerator IncrementScorePerSecond()
        {
            return null;
        }

        public IEnumerator KeepUpdatingScore()
        {
            return null;
        }

        public void UpdateScores()
        {
        }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int GetScore()
        {
            return 0;
        }
    }
}
