/*
 * Adapts the shared base logger to this game's columns. Each write call copies its named arguments
 * into a fresh CSVLogsDetail and hands it to the base class, which does the writing. Init only
 * passes through to the base. AutoCatchWriteLog sends errors and exceptions down the same WriteLog
 * path.
 */
using UnityEngine;
using Launcher.PlatformCommunication;

namespace Games.Cysariopali
{
	public class LogController : BaseLogController
	{
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
        }

        /// <summary>
        /// Every detail argument defaults to an empty string, so callers name only the columns they
        /// fill, e.g. WriteLog(GameLogType.Click, clicked: "Start").
        /// </summary>
        public void WriteLog(string logType,  string logString = "", string stackTrace = "", string gameState = "", string soundStatus = "",
            string tutorialCurrentScreen = "", string tutorialScreenLength="", string functioncalled="", string diceNum = "", string finalPos = "", string moveType = "", string score = "",
            string gameEndReason = "", string APICall = "", string clicked = "")
        {
            CSVLogsDetail logObj = new CSVLogsDetail();
            logObj.gameState = gameState;
            logObj.soundStatus = soundStatus;
            logObj.tutorialCurrentScreen = tutorialCurrentScreen;
            logObj.tutorialScreenLength = tutorialScreenLength;
            logObj.functioncalled = functioncalled;
            logObj.score = score;
            logObj.gameEndReason = gameEndReason;
            logObj.APICall = APICall;
			logObj.clicked = clicked;

            logObj.diceNum = diceNum;
            logObj.finalPos = finalPos;
            logObj.moveType = moveType;

            base.WriteLog(logType, logString, stackTrace, logObj);
        }

        /// <summary>
        /// Unlike WriteLog, this takes soundStatus before gameState and has no message or stack
        /// trace, so positional calls do not carry over between the two; named arguments avoid
        /// mix-ups.
        /// </summary>
        public void WriteCSV(string logType, string soundStatus = "", string gameState = "",
            string tutorialCurrentScreen = "", string tutorialScreenLength = "", string functioncalled="", string diceNum = "", string finalPos = "", string moveType = "", string score = "",
            string gameEndReason = "", string APICall = "", string clicked = "")
        {
            CSVLogsDetail logObj = new CSVLogsDetail();
            logObj.gameState = gameState;
            logObj.soundStatus = soundStatus;
            logObj.tutorialCurrentScreen = tutorialCurrentScreen;
            logObj.tutorialScreenLength = tutorialScreenLength;
            logObj.functioncalled = functioncalled;
            logObj.score = score;
            logObj.gameEndReason = gameEndReason;
            logObj.APICall = APICall;
			logObj.clicked = clicked;

            logObj.diceNum = diceNum;
            logObj.finalPos = finalPos;
            logObj.moveType = moveType;

            base.WriteCSV(logType, logObj);
        }

        /// <summary>
        /// Unity's errors and exceptions are written to the log as game errors.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            // Warnings, asserts and plain logs are dropped; only these two kinds are written,
            // together with their stack trace.
            if (logType == LogType.Error || logType == LogType.Exception)
                WriteLog(GameLogType.GameError, logString, stackTrace);
        }
    }
}
