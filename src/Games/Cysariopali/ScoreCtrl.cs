using System;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// All score methods are empty, and GetCurScore always returns 0.
    /// </summary>
    public class ScoreCtrl : MonoBehaviour
    {
        private int startScore;
        private int scorePerMilliSecond;
        private Action<int> scoreUpdateCallback;
        private double startTimeInMilliSeconds;
        private int currentScore;

        public void StartScoreCalculation(int maxGamePlayTimeInSec, int startScore, Action<int> scoreUpdateCallback)
        {
        }

        public void StopScoreCalculation(){}

        private void UpdateScore(){}

        /// <summary>
        /// Always 0, whether the game was lost or not.
        /// </summary>
        public int GetCurScore(bool isLost)
        {
			return 0;
        }
    }
}
