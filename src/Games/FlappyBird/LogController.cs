using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// String tags used as the logType argument to WriteLog and WriteCSV; they are constants, so
    /// they are fixed at compile time.
    /// </summary>
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string GameState = "GameState";
        public const string SoundStatus = "SoundStatus";
        public const string APICall = "APICall";
        public const string ScoreUpdate = "ScoreUpdate";
        public const string SoundType = "SoundType";
    }

    public class LogController : BaseLogController
    {
        /// <summary>
        /// The body is empty, so the logsData and fileName arguments have no effect here.
        /// </summary>
        public override void Init(Launcher.PlatformCommunication.LogsInfo logsData, string fileName = "temp")
        {
        }

        /// <summary>
        /// Every field defaults to an empty string, so callers pass only the columns that matter;
        /// the body is empty, so nothing is written.
        /// </summary>
        public void WriteLog(string logType, string gameState = "", string soundStatus = "",
                             string tutorialCurrentScreen = "", string tutorialTotalSteps = "",
                             string prevScore = "", string currentScore = "", string APICall = "",
                             string logString = "", string stackTrace = "")
        {
        }

        /// <summary>
        /// Its parameters mirror WriteLog in a different order, so callers should name arguments
        /// rather than rely on position.
        /// </summary>
        public void WriteCSV(string logType, string soundStatus = "", string tutorialCurrentScreen = "",
                             string tutorialTotalStepCount = "", string gameState = "", string prevScore = "",
                             string currentScore = "", string gameEnd = "", string APICall = "",
                             string SoundsType = "")
        {
        }

        /// <summary>
        /// This override is empty, so it records nothing.
        /// </summary>
        protected override void AutoCatchWriteLog(UnityEngine.LogType logType, string logString, string stackTrace)
        {
        }
    }
}
