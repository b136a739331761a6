using Games.Cysariopali.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games.ColorTap
{
    public class GameStartCtrl : BaseGameStartCtrl
    {
        [SerializeField] private GameManager gameManager = null;

        private GameService gameService = null;
        /// <summary>
        /// Caches the service instance on Start; the log methods below read GameService.Instance
        /// directly.
        /// </summary>
        private void Start()
        {
            gameService = GameService.Instance;
        }
        protected override void StartGame()
        {
            gameManager.StartGame();
        }
        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            // Step numbers are turned into strings by concatenating with an empty string, because
            // the log takes string fields.
            GameService.Instance.BaseLogsCtrl.WriteLog(GameLogType.TutorialState, currentScreen: currentStepNum + "", tutorialScreenTotalCount: totalSteps + "");
        }
        public override void TutorialEndWriteLog()
        {
            // With no screen fields given, this entry carries only the log type.
            GameService.Instance.BaseLogsCtrl.WriteLog(GameLogType.TutorialState);
        }
        public override void PlayBGSound(bool status)
        {
            // The sound state goes to the CSV log, not the line log, as a game-state row.
            GameService.Instance.BaseLogsCtrl.WriteCSV(GameLogType.GameState, gameState: Strings.SoundStatus, soundStatus: status ? Strings.SoundStatusONON : Strings.SoundStatusOnOff);
        }
        public override void TutorialStartWriteLog(int totalSteps)
        {
            GameService.Instance.BaseLogsCtrl.WriteLog(GameLogType.TutorialState, tutorialScreenTotalCount: totalSteps + "");
        }
    }
}
