using DG.Tweening;
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace Games.BharatRun
{
	public class ScoreCtrl : MonoBehaviour
	{
		private void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Adds to the run's score (Constants: SCORE_PER_METER a metre, SCORE_PER_COIN a coin),
		/// shows and logs it, and hands it to the runner.
		/// </summary>
		public void AddScore(int score, string scoreUpdateType)
		{
			int prevScore = totalScore;
			totalScore += score;
			Text_Score.text = totalScore.ToString();
			new GameService().LogsCtrl.WriteLog(GameLogType.ScoreUpdate, prevScore: prevScore.ToString(), currScore: totalScore.ToString(), scoreType: scoreUpdateType);
			RunnerGameController.pIns.UpdateScore(totalScore);
		}

		private int totalScore;

		/// <summary>
		/// Static, so any script can add score without holding a reference.
		/// </summary>
		public static ScoreCtrl instance;

		public Text Text_Score;
	}
}
