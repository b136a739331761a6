using Games;
using UnityEngine;

namespace Daadi
{
    public class GameStartCtrl : BaseGameStartCtrl
    {
        public AudioSource bgSource;
        private readonly GameService gameService = new GameService();
        
        /// <summary>
        /// The tutorial on a first launch, else the game at once.
        /// </summary>
        void Start()
        {
            OnGameLaunched(GameKeys.Daadi + "_tutorial");
        }

        /// <summary>
        /// The gameplay UI and background sound, then the start is logged.
        /// </summary>
        protected override void StartGame()
        {
            base.StartGame();
            gameService.LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.GameStarted);
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, gameState: Gamestate.TutorialInProgress,
                tutorialCurrentScreen: currentStepNum.ToString(), tutorialLength: totalSteps.ToString());
        }

        public override void TutorialEndWriteLog()
        {
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, gameState: Gamestate.TutorialEnd);
        }

        /// <summary>
        /// Plays or stops bgSource and logs the sound status.
        /// </summary>
        public override void PlayBGSound(bool status)
        {
            if (status) bgSource.Play();
            else bgSource.Stop();
            gameService.LogsCtrl.WriteLog(GameLogType.SoundStatus, soundStatus: status ? SoundStatus.On : SoundStatus.Off);
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, gameState: Gamestate.TutorialStart, tutorialLength: totalSteps.ToString());
        }
    }
}
