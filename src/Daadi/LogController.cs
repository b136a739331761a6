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
        /// <summary>
        /// Left empty, so log setup from the logs data and file name does nothing; the file name
        /// defaults to "temp".
        /// </summary>
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {

        }

        /// <summary>
        /// Every field beyond the type is an optional string defaulting to empty, so callers pass
        /// only what applies by name. The body is empty, so nothing is written.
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
          
        }

        /// <summary>
        /// Takes the same column set as WriteLog without the log string and stack trace. The body
        /// is empty, so no CSV row is produced.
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
            

        }

        /// <summary>
        /// Overrides the base hook for log messages caught automatically; with an empty body those
        /// messages are dropped here.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            
        }
    }
}
