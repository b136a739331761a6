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
        /// Caches the service instance on Start and launches the game: the tutorial the first
        /// time, then the round; the log methods below read GameService.Instance directly.
        /// </summary>
        private void Start()
        {
            gameService = GameService.Instance;
            OnGameLaunched(GameKeys.ColorTap);
        }
        protected override void StartGame()
        {
            base.StartGame();
            gameManager.StartGame();
        }
        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            // Step numbers are turned into strings by concatenating with an empty string, because
            // the log takes string fields.
            GameService.Instance.LogsCtrl.WriteLog(GameLogType.TutorialState, tutorialCurrentScreen: currentStepNum + "", tutorialScreenTotalCount: totalSteps + "");
        }
        public override void TutorialEndWriteLog()
        {
            // With no screen fields given, this entry carries only the log type.
            GameService.Instance.LogsCtrl.WriteLog(GameLogType.TutorialState);
        }
        public override void PlayBGSound(bool status)
        {
            // The sound state goes to the CSV log, not the line log, as a game-state row; the
            // background music follows it.
            GameService.Instance.LogsCtrl.WriteCSV(GameLogType.GameState, gameState: Strings.SoundStatus, soundStatus: status ? Strings.SoundStatusOn : Strings.SoundStatusOff);
            SoundManager.Instance.PlayBgSound(status);
        }
        public override void TutorialStartWriteLog(int totalSteps)
        {
            GameService.Instance.LogsCtrl.WriteLog(GameLogType.TutorialState, tutorialScreenTotalCount: totalSteps + "");
        }
    }
}
