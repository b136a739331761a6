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
        /// The CSV columns are WriteCSV's parameters in their order, after the date and time.
        /// </summary>
        protected override string CSVHeaderLine => "dateTime,logType,soundStatus,tutorialCurrentScreen,tutorialTotalStepCount,gameState,prevScore,currentScore,gameEnd,APICall,SoundsType";

        public override void Init(Launcher.PlatformCommunication.LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
        }

        /// <summary>
        /// Every field defaults to an empty string, so callers pass only the columns that matter;
        /// the text log gets the log string and stack trace, the CSV row the other columns.
        /// </summary>
        public void WriteLog(string logType, string gameState = "", string soundStatus = "",
                             string tutorialCurrentScreen = "", string tutorialTotalSteps = "",
                             string prevScore = "", string currentScore = "", string APICall = "",
                             string logString = "", string stackTrace = "")
        {
            base.WriteLog(logType, logString, stackTrace);
            WriteCSV(logType, soundStatus, tutorialCurrentScreen, tutorialTotalSteps, gameState, prevScore, currentScore, APICall: APICall);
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
            WriteToFileCSV("," + Custom.Utils.FileWriterUtil.GetCsvLine(logType, soundStatus, tutorialCurrentScreen, tutorialTotalStepCount,
                gameState, prevScore, currentScore, gameEnd, APICall, SoundsType));
        }

        /// <summary>
        /// The level start and end rows, in this game's columns.
        /// </summary>
        public override void SendLevelStartLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Gamestate.GameStarted, APICall: API.GameStart);
        }
        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Gamestate.GameOver, APICall: API.SubmitScore);
        }
        /// <summary>
        /// Engine errors and exceptions go to the log as game errors.
        /// </summary>
        protected override void AutoCatchWriteLog(UnityEngine.LogType logType, string logString, string stackTrace)
        {
            if (logType == UnityEngine.LogType.Error || logType == UnityEngine.LogType.Exception)
                WriteLog(GameLogType.GameError, logString: logString, stackTrace: stackTrace);
        }
    }
}
