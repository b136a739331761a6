using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    /// <summary>
    /// Starts the game when the scene object starts (after the tutorial for a new player) and plays
    /// its audio source.
    /// </summary>
    public class GameStartCtrl : BaseGameStartCtrl
    {
        public AudioSource audioSource;

        void Start()
        {
            OnGameLaunched(GameKeys.Cysariopali + "Tutorial");
        }

        protected override void StartGame()
        {
            // The base start runs before the audio begins.
            base.StartGame();
            audioSource.Play();
            new GameService().SendMsgCtrl.StartGame();
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.TutorialStart, tutorialScreenLength: totalSteps + "");
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, tutorialCurrentScreen: currentStepNum + "", tutorialScreenLength: totalSteps + "");
        }

        public override void TutorialEndWriteLog()
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.TutorialEnd);
        }

        /// <summary>
        /// The music follows the platform's sound setting; the state goes to the CSV log.
        /// </summary>
        public override void PlayBGSound(bool status)
        {
            audioSource.mute = !(status && PersistentData.isSoundOn);
            new GameService().LogsCtrl.WriteCSV(GameLogType.SoundStatus, soundStatus: audioSource.mute ? "Off" : "On", gameState: Gamestate.Playing);
        }
    }
}
