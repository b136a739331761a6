/*
 * Keeps the round's score in GameManager.Instance.TotalScore and mirrors it into a local copy, a
 * running high score and the on-screen text. Init resets the total to zero, AddScore adds a fixed
 * amount, and SetScore adds a bonus for time left from CalculateScore. Each of these then calls
 * UpdateCurrentAndHighScore, so the display follows every change.
 */
using UnityEngine;
using TMPro;

namespace Games.ColorTap
{
    public class ScoreCtrl : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI scoreTxt;
        private int currentScore;
        private int highScore;
        public int CurrentScore => GetScore();
        /// <summary>A new round starts at 0.</summary>
        public void Init()
        {
            GameManager.Instance.TotalScore = 0;
            UpdateCurrentAndHighScore();
        }
        public void AddScore(long score)
        {
            GameManager.Instance.TotalScore += (int)score;
            UpdateCurrentAndHighScore();
        }

        public int SetScore(float remainingTimeInSec, float maxScore, float maxTime)
        {
            int remainingScore = CalculateScore(remainingTimeInSec, maxScore, maxTime);
            GameManager.Instance.TotalScore += remainingScore;
            UpdateCurrentAndHighScore();
            return remainingScore;
        }

        public int CalculateScore(float remainingTimeInSec, float maxScore, float maxTime)
        {
            // Score scales linearly with time left and is truncated toward zero: maxScore 200 and
            // maxTime 20 give 10 per second, so 7.5 s left scores 75.
            float scorePerSec = maxScore / maxTime;
            return (int)(scorePerSec * remainingTimeInSec);

        }

        public void UpdateCurrentAndHighScore()
        {
            this.currentScore = GameManager.Instance.TotalScore;
            highScore = Mathf.Max(highScore, currentScore);
            scoreTxt.text = "" + currentScore;
        }

        public int GetScore()
        {
            return currentScore;
        }

    }
}
