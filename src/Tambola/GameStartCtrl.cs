/*
 * Connects the game to the shared start flow. Start reports the launch under the tutorial name,
 * and the tutorial callbacks become TutorialGameLogEvents rows written through the shared log
 * controller. GameLogType adds this game's log type names to the base ones.
 */
using UnityEngine;
using Launcher;
using Games.Core;

namespace Tambola
{
    public class GameStartCtrl : Games.BaseGameStartCtrl
    {
        private GameService gameService = new GameService();

        private void Start()
        {
            OnGameLaunched("TambolaTutorial");
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
            // The step count goes in as text, so 5 steps give screen "start" with
            // tutorialScreenLength "5".
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "TutorialGameLogEvent tutorialstart", tutorialCurrentScreen: "start", tutorialScreenLength: "" + totalSteps);
        }
        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            // Step 3 of 5 logs the message "tutorial step 3", screen "step3" and length "5".
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "tutorial step " + currentStepNum, tutorialCurrentScreen: "step" + currentStepNum, tutorialScreenLength: "" + totalSteps);
        }

        public override void TutorialEndWriteLog()
        {
            // The end row carries the fixed marks "end" and "finish" in place of a step count.
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "Tutorial video end ", tutorialCurrentScreen: "end", tutorialScreenLength: "finish");
        }
        /// <summary>
        /// The sound button toggles, so it is pressed only when the sound is not already as asked.
        /// </summary>
        public override void PlayBGSound(bool status)
        {
            if (PersistentData.isSoundOn != status)
                UIManager.Ins.Btn_SoundOn_Off();
        }
    }

    /// <summary>
    /// Each constant's value equals its name and is passed as a row's logType.
    /// </summary>
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string GameState = "GameState";
        public const string SoundStatus = "SoundStatus";
        public const string APICall = "APICall";
        public const string Click = "Click";
        public const string Claim = "Claim";
        public const string FunctionCalled = "FunctionCalled";
    }
}
