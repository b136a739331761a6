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
		public void StartGame()
		{
  
		}

		public void TutorNextButtonClicked()
		{

		}

		public void StartRunnerRoutine()
		{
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

		}

		/// <summary>
		/// Each score update goes through UpdateGameOverScore, so the game-over score display is
		/// refreshed on every change.
		/// </summary>
		public void UpdateScore(int score)
		{
			UpdateGameOverScore();
		}

		public void UpdateGameOverScore()
		{

		}



		private IEnumerator countdownTimer(int timerEnd, TextMeshProUGUI textTMP, float waitTime = .0000001f)
		{
		
			yield return null;
		}

		//----------------------------------------------------
		// When the game is end by life is zero
		//----------------------------------------------------
		public void LifeEndGameOver()
		{
		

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
