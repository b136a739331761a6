using UnityEngine;
using Launcher.PlatformCommunication;
using FruitMandi.PlatformCommunication;
using Launcher;

namespace FruitMandi
{
    public class LogController : BaseLogController
    {
        /// <summary>
        /// When no name is given, fileName defaults to "temp".
        /// </summary>
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
        }

        /// <summary>
        /// Every field after logType is optional and defaults to an empty string, so callers pass
        /// only the fields that apply.
        /// </summary>
        public void WriteLog(string logType, string logString = "", string stackTrace = "", string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string chopped = "")
        {
        }

        public void WriteCSV(string logType, string soundStatus = "", string gameState = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string chopped = "")
        {
        }

        /// <summary>
        /// The base log controller calls this for messages it catches automatically, passing
        /// Unity's LogType and the stack trace.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
        }
    }
}
