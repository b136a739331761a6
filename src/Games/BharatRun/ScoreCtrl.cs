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
		}

		public void AddScore(int score, string scoreUpdateType)
		{
		}

		/// <summary>
		/// Static, so any script can add score without holding a reference.
		/// </summary>
		public static ScoreCtrl instance;

		public Text Text_Score;
	}
}
