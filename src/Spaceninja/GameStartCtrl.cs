/*
 * Launches the game under the SpaceNinja key on Start. It fills in the base class's hooks for
 * tutorial logging and background music. Each hook writes an event to the log through a new
 * GameService, whose log controller is shared between instances.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spaceninja
{
	public class GameStartCtrl : Games.BaseGameStartCtrl
	{
		public AudioSource BGSource;
		private void Start()
		{
			OnGameLaunched(GameKeys.SpaceNinja);
		}
		/// <summary>
		/// The base shows the gameplay (the spawners sit under it) and starts the music.
		/// </summary>
		protected override void StartGame()
		{
			// Adds nothing to the base behaviour.
			base.StartGame();
		}
		public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
		{
			// The screen is logged as step over total, e.g. step 2 of 5 gives "2/5".
			new GameService().LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "Tutorial step", gameState: Games.LogsConstants.Gamestate.TutorialInProgress, tutorialCurrentScreen: currentStepNum + "/" + totalSteps);
		}
		public override void TutorialEndWriteLog()
		{
			new GameService().LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "Tutorial end", gameState: Games.LogsConstants.Gamestate.TutorialEnd);
		}
		public override void PlayBGSound(bool status)
		{
			if (status)
				BGSource.Play();
			else
				BGSource.Stop();
			// The sound state is logged both when the music is switched on and when it is switched
			// off.
			new GameService().LogsCtrl.WriteLog(GameLogType.SoundStatus, "Background sound " + (status ? "on" : "off"), soundStatus: status ? "On" : "Off");
		}
		public override void TutorialStartWriteLog(int totalSteps)
		{
			// The start is logged as screen 0, e.g. "0/5" for five steps.
			new GameService().LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "Tutorial start", gameState: Games.LogsConstants.Gamestate.TutorialStart, tutorialCurrentScreen: "0/" + totalSteps);
		}
	}
}
