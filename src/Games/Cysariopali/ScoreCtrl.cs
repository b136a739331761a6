using System;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// A score that falls from the start score to 0 over the given play time, reported to the
    /// callback every second.
    /// </summary>
    public class ScoreCtrl : MonoBehaviour
    {
        private int startScore;
        private float scorePerMilliSecond;
        private Action<int> scoreUpdateCallback;
        private double startTimeInMilliSeconds;
        private int currentScore;

        public void StartScoreCalculation(int maxGamePlayTimeInSec, int startScore, Action<int> scoreUpdateCallback)
        {
            StopScoreCalculation();
            this.startScore = currentScore = startScore;
            this.scoreUpdateCallback = scoreUpdateCallback;
            scorePerMilliSecond = startScore / (maxGamePlayTimeInSec * 1000f);
            startTimeInMilliSeconds = Time.time * 1000.0;
            InvokeRepeating(nameof(UpdateScore), 1f, 1f);
        }

        public void StopScoreCalculation()
        {
            CancelInvoke(nameof(UpdateScore));
        }

        private void UpdateScore()
        {
            currentScore = Math.Max(0, (int)Math.Round(startScore - (Time.time * 1000.0 - startTimeInMilliSeconds) * scorePerMilliSecond));
            scoreUpdateCallback(currentScore);
        }

        /// <summary>
        /// 0 when the game was lost, else the score reached.
        /// </summary>
        public int GetCurScore(bool isLost)
        {
			return isLost ? 0 : currentScore;
        }
    }
}
