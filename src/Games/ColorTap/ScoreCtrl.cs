using UnityEngine;
using TMPro;

namespace Games.ColorTap
{
    public class ScoreCtrl : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI scoreTxt;
        private int currentScore;
        private int highScore;
        public void Init()
        {

        }

        public int SetScore(float remainingTimeInSec, float maxScore, float maxTime)
        {
            int remainingScore = CalculateScore(remainingTimeInSec, maxScore, maxTime);
            UpdateCurrentAndHighScore();
            // Adds to the shared running total on GameManager, while the return value is only this
            // answer's points.
            GameManager.Instance.TotalScore += remainingScore;
            return remainingScore;
        }

        public int CalculateScore(float remainingTimeInSec, float maxScore, float maxTime)
        {
            // Score falls linearly with time, e.g. maxScore 200 and maxTime 20 give 10 per second,
            // so 7.5 s left scores 75; the int cast drops the fraction.
            float scorePerSec = maxScore / maxTime;
            int remainingScore = (int)(scorePerSec * remainingTimeInSec);
            return remainingScore;

        }

        public void UpdateCurrentAndHighScore()
        {
            this.currentScore = GetScore();
            scoreTxt.text = "" + currentScore;
        }

        public int GetScore()
        {
            return currentScore;
        }

    }
}
