using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using DG.Tweening;
using TALMEMEX_UI;
using TALMEMEX_UI.UiAnimation;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Games.BharatRun
{
	//----------------------------------------------------
	// Main Controller of Runner Game
	//----------------------------------------------------
	public class RunnerGameController : NetworkRpcfile
	{
		public new void Awake()
		{
			pIns = this;
			base.Awake();
		}

		/// <summary>
		/// The start screen's button: the how-to-play pages, or the run at once when there are none.
		/// </summary>
		public void StartGame()
		{
			StartScr.SetActive(false);
			counterValue = 0;
			if (HowToPlayScreenImages.Length == 0)
			{
				StartCoroutine(StartWithoutTutorial());
				return;
			}
			HowToPlayScreen.SetActive(true);
			HowToPlayScreen.GetComponent<Image>().sprite = HowToPlayScreenImages[0];
		}

		/// <summary>
		/// The next how-to-play page; after the last one the run starts.
		/// </summary>
		public void TutorNextButtonClicked()
		{
			counterValue++;
			if (counterValue < HowToPlayScreenImages.Length)
			{
				HowToPlayScreen.GetComponent<Image>().sprite = HowToPlayScreenImages[counterValue];
				return;
			}
			HowToPlayScreen.SetActive(false);
			StartRunnerRoutine();
		}

		/// <summary>
		/// Loads the street and the runner, then scores the metres run each second (the street
		/// comes at the obstacle sets' dir, in metres a second) until game over stops the invokes.
		/// </summary>
		public void StartRunnerRoutine()
		{
			StartScr.SetActive(false);
			isGameOver = false;
			LoadController.instance.CallStart();
			InvokeRepeating(nameof(AddRunScore), 1f, 1f);
		}

		private void AddRunScore()
		{
			int metres = Mathf.RoundToInt(FindObjectOfType<Obstacles.PlaceholdersSetCtrl>().dir.magnitude);
			ScoreCtrl.instance.AddScore(metres * Constants.SCORE_PER_METER, "Distance");
		}

		/// <summary>
		/// A coroutine that acts only when passed to StartCoroutine; the leading null yield delays
		/// the run start by one frame.
		/// </summary>
		public IEnumerator StartWithoutTutorial()
		{
			yield return null;
			StartRunnerRoutine();
		}

		//----------------------------------------------------
		// When the game is being restarted
		//----------------------------------------------------
		public void RestartGame()
		{
			CommonGameEndCtrl.RestartGame(GameKeys.BharatRun);
		}

		/// <summary>
		/// Each score update goes through UpdateGameOverScore, so the game-over score display is
		/// refreshed on every change.
		/// </summary>
		public void UpdateScore(int score)
		{
			newScore = InGameTimer.ins.FinalScore = score;
			PlayerScoreTxt.text = score.ToString();
			UpdateGameOverScore();
		}

		public void UpdateGameOverScore()
		{
			GameOverScreenScoreTxt.text = newScore.ToString();
		}

		/// <summary>
		/// Counts the text up from 0 to timerEnd in about 30 steps, one each waitTime.
		/// </summary>
		private IEnumerator countdownTimer(int timerEnd, TextMeshProUGUI textTMP, float waitTime = .0000001f)
		{
			incrementalValue = Mathf.Max(1, timerEnd / 30);
			int shown = 0;
			textTMP.text = "0";
			while (shown < timerEnd)
			{
				shown = Mathf.Min(shown + incrementalValue, timerEnd);
				yield return new WaitForSeconds(waitTime);
				textTMP.text = shown.ToString();
			}
		}

		//----------------------------------------------------
		// When the game is end by life is zero
		//----------------------------------------------------
		public void LifeEndGameOver()
		{
			isGameOver = true;
			stopInvoke();
			GameplayScreen.SetActive(false);
			StartCoroutine(countdownTimer(newScore, GameOverScreenScoreTxt));
			FindObjectOfType<GameEndCtrl>().GameOver(newScore);
		}
		public static RunnerGameController pIns;
		//----------------------------------------------------
		// Array of second open tutor
		//----------------------------------------------------
		public Sprite[] HowToPlayScreenImages;

		private int counterValue;
		private int newScore;
		//----------------------------------------------------
		// The text that shows player's score
		//----------------------------------------------------
		public Text PlayerScoreTxt;

		private int incrementalValue;
		//----------------------------------------------------
		// Gameover text score
		//----------------------------------------------------
		public TextMeshProUGUI GameOverScreenScoreTxt;

		//----------------------------------------------------
		//   StartScreen
		//----------------------------------------------------
		public GameObject StartScr;
	}
}
