using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

namespace Spaceninja
{
	/// <summary>
	/// Ends the round; spaceShip and blob are the objects shown at game over.
	/// </summary>
	public class GameOverCtrl : Games.BaseGameEndCtrl
	{
		public GameObject spaceShip;
		public GameObject blob;
		private void Awake()
		{
			gameKey = GameKeys.SpaceNinja;
		}
		/// <summary>
		/// Stops the round: the ship in play and the blob go, the high score is kept and the
		/// result goes to the platform.
		/// </summary>
		public void GameOver()
		{
			SpaceGameManager.Instance.isGameOver = true;
			SpaceGameManager.Instance.spaceShip.SetActive(false);
			blob.SetActive(false);
			ScoreManager.Instance.UpdateCurrentAndHighScore();
			new GameService().SendMsgCtrl.EndGame(ScoreManager.Instance.score);
		}
		public void UpdateGameOverScreen()
		{
			GameOver();
			UpdateScore(ScoreManager.Instance.score);
		}
		public void ShowGameOverScreen()
		{
			DisplayGameEndUI("", "");
		}
		public void HideGameOverScreen()
		{
			gameEndUI.SetActive(false);
		}
	}
}
