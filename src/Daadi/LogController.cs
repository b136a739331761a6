using Custom.Utils;
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Daadi
{
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string GameState = "GameState";
        public const string SoundStatus = "SoundStatus";
        public const string APICall = "APICall";
        public const string Place = "Place";
        public const string ScoreUpdate = "ScoreUpdate";
    }

    public class LogController : BaseLogController
    {
        protected override string CSVHeaderLine => "dateTime,logType,gameState,soundStatus,tutorialCurrentScreen,tutorialLength,prevScore,currScore,gameEnd,APICall,Place,Winner";

        /// <summary>
        /// Makes the text and CSV log files; the file name defaults to "temp".
        /// </summary>
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
        }

        /// <summary>
        /// Every field beyond the type is an optional string defaulting to empty, so callers pass
        /// only what applies by name. Writes the text entry and the CSV row.
        /// </summary>
        public void WriteLog(string logType,
                            string gameState= "",
                            string soundStatus= "",
                            string tutorialCurrentScreen= "",
                            string tutorialLength= "",
                            string prevScore= "",
                            string currScore= "",
                            string gameEnd= "",
                            string APICall = "",
                            string Place = "",
                            string Winner = "",
                            string logString="",
                            string stackTrace="")
        {
            base.WriteLog(logType, logString, stackTrace);
            WriteCSV(logType, gameState, soundStatus, tutorialCurrentScreen, tutorialLength, prevScore, currScore, gameEnd, APICall, Place, Winner);
        }

        /// <summary>
        /// Takes the same column set as WriteLog without the log string and stack trace.
        /// </summary>
        public void WriteCSV(string logType,
                           string gameState = "",
                           string soundStatus = "",
                           string tutorialCurrentScreen = "",
                           string tutorialLength = "",
                           string prevScore = "",
                           string currScore = "",
                           string gameEnd = "",
                           string APICall = "",
                            string Place = "",
                            string Winner = "")
        {
            WriteToFileCSV("," + FileWriterUtil.GetCsvLine(logType, gameState, soundStatus, tutorialCurrentScreen, tutorialLength,
                prevScore, currScore, gameEnd, APICall, Place, Winner));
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
        /// Unity's errors and exceptions, caught automatically, go to the log.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            if (logType == LogType.Error || logType == LogType.Exception)
                WriteLog(GameLogType.GameError, logString: logString, stackTrace: stackTrace);
        }
    }
}
