using UnityEngine;
using Launcher;
using Launcher.PlatformCommunication;
using Launcher.Services;
using UI;

namespace Games.BharatRun
{
    public class LogController : BaseLogController
    {
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
        }

        /// <summary>
        /// Only logType is required. scoreType defaults to a single space here, but to an empty
        /// string in WriteCSV.
        /// </summary>
        public void WriteLog(string logType, string logString = "", string stackTrace = "", string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string level = "", string scoreType = " ")
        {
        }

        /// <summary>
        /// soundStatus comes before gameState here, the reverse of WriteLog, so pass them by name.
        /// </summary>
        public void WriteCSV(string logType, string soundStatus = "", string gameState = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string level = "", string scoreType = "")
        {
        }

        /// <summary>
        /// Receives Unity's LogType enum, not the string types WriteLog takes.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
        }
    }
}
