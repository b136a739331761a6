/*
 * Writes each log event twice: a readable line prefixed with the date and time, and a CSV row
 * whose columns follow CSVHeaderLine. Unhandled errors and exceptions are caught into the same
 * log.
 */
using UnityEngine;
using Launcher.PlatformCommunication;
using FruitMandi.PlatformCommunication;
using Launcher;
using Custom.Utils;

namespace FruitMandi
{
    public class LogController : BaseLogController
    {
        protected override string CSVHeaderLine => "dateTime,logType,logString,stackTrace,gameState,soundStatus,tutorialCurrentScreen,tutorialScreenLength,prevScore,currScore,gameEnd,APICall,chopped";

        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
        }

        public void WriteLog(string logType, string logString = "", string stackTrace = "", string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string chopped = "")
        {
            // The arguments go in the order of the header after dateTime; adding a column means
            // changing the header and this call together.
            string row = FileWriterUtil.GetCsvLine(logType, logString, stackTrace, gameState, soundStatus, tutorialCurrentScreen, tutorialScreenLength, prevScore, currScore, gameEnd, APICall, chopped);
            WriteToFile(GetDateTime() + " > " + row);
            // The leading comma puts logType in the second CSV column, matching the header, whose
            // first column is dateTime.
            WriteToFileCSV("," + row);
        }

        public void WriteCSV(string logType, string soundStatus = "", string gameState = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string chopped = "")
        {
            // Writes only the CSV row, with logString and stackTrace left empty. Its parameters
            // are ordered differently from WriteLog's, but the row still follows the header.
            WriteToFileCSV("," + FileWriterUtil.GetCsvLine(logType, "", "", gameState, soundStatus, tutorialCurrentScreen, tutorialScreenLength, prevScore, currScore, gameEnd, APICall, chopped));
        }

        /// <summary>
        /// The level start and end rows, in this game's columns.
        /// </summary>
        public override void SendLevelStartLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Gamestate.Playing, APICall: API.GameStart);
        }
        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Gamestate.GameOver, APICall: API.SubmitScore);
        }
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            // Only errors and exceptions are logged; warnings and plain messages are dropped.
            if (logType == LogType.Error || logType == LogType.Exception)
                WriteLog(GameLogType.GameError, logString, stackTrace);
        }
    }
}
