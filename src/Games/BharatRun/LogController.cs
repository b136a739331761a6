/*
 * Writes this game's log rows. WriteLog turns its columns into one CSV line and writes it twice:
 * to the text log after the date and time and a " > ", and to the CSV file after a leading comma.
 * WriteCSV writes only the CSV line, with logString and stackTrace left empty. The level start and
 * end rows and the error hook all go through WriteLog.
 */
using System;
using Custom.Utils;
using UnityEngine;
using Launcher;
using Launcher.PlatformCommunication;
using Launcher.Services;
using UI;

namespace Games.BharatRun
{
    public class LogController : BaseLogController
    {
        /// <summary>
        /// Logs the scene (city) a run plays in; Init points it at this controller.
        /// </summary>
        public static Action<string> logScene;

        /// <summary>
        /// The columns after dateTime must stay in the order the fields are passed to GetCsvLine,
        /// or values land under the wrong header.
        /// </summary>
        protected override string CSVHeaderLine => "dateTime,logType,logString,stackTrace,gameState,soundStatus,tutorialCurrentScreen,tutorialScreenLength,prevScore,currScore,gameEnd,APICall,level,scoreType";

        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
            // Set after base.Init; each Init points the static action at the newest controller.
            logScene = scene => WriteLog(GameLogType.SceneCheck, scene);
        }

        /// <summary>
        /// Only logType is required; every other column defaults to an empty string.
        /// </summary>
        public void WriteLog(string logType, string logString = "", string stackTrace = "", string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string level = "", string scoreType = "")
        {
            string row = FileWriterUtil.GetCsvLine(logType, logString, stackTrace, gameState, soundStatus, tutorialCurrentScreen, tutorialScreenLength, prevScore, currScore, gameEnd, APICall, level, scoreType);
            WriteToFile(GetDateTime() + " > " + row);
            WriteToFileCSV("," + row);
        }

        /// <summary>
        /// Takes soundStatus before gameState, the other way round from WriteLog, yet puts them in
        /// the same columns.
        /// </summary>
        public void WriteCSV(string logType, string soundStatus = "", string gameState = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string level = "", string scoreType = "")
        {
            WriteToFileCSV("," + FileWriterUtil.GetCsvLine(logType, "", "", gameState, soundStatus, tutorialCurrentScreen, tutorialScreenLength, prevScore, currScore, gameEnd, APICall, level, scoreType));
        }

        /// <summary>
        /// The level start and end rows, in this game's columns.
        /// </summary>
        public override void SendLevelStartLogs()
        {
            WriteLog(GameLogType.APICall, gameState: LogsConstants.Gamestate.Playing, APICall: LogsConstants.API.GameStart);
        }
        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.APICall, gameState: LogsConstants.Gamestate.GameOver, APICall: LogsConstants.API.SubmitScore);
        }
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            // Warnings and plain log messages are not written.
            if (logType == LogType.Error || logType == LogType.Exception)
                WriteLog(GameLogType.GameError, logString, stackTrace);
        }
    }
}
