using UnityEngine;
using Launcher;
using Games.Core;

namespace Tambola
{
    public class GameStartCtrl : Games.BaseGameStartCtrl
    {
        private void Start()
        {
            base.Start();
        }

        /// <summary>
        /// All tutorial events use TutorialGameLogEvents. The screen field carries start, stepN or
        /// end, and the length field carries the step count, or "finish" at the end.
        /// </summary>
        public override void TutorialStartWriteLog(int totalSteps)
        {
            gameService.BaseLogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "TutorialGameLogEvent tutorialstart", tutorialCurrentScreen: "start", tutorialScreenLength: "" + totalSteps);
        }
        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            gameService.BaseLogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "tutorial step " + currentStepNum, tutorialCurrentScreen: "step" + currentStepNum, tutorialScreenLength: "" + totalSteps);
        }

        public override void TutorialEndWriteLog()
        {
            gameService.BaseLogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "Tutorial video end ", tutorialCurrentScreen: "end", tutorialScreenLength: "finish");
        }
        /// <summary>
        /// The status argument is ignored. This toggles the sound button from its current state.
        /// </summary>
        public override void PlayBGSound(bool status)
        {
            UIManager.Ins.Btn_SoundOn_Off();
        }
    }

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
