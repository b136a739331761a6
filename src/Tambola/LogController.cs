/*
 * Writes this game's log rows in one of two modes. When batching is on, WriteLog builds one
 * comma-joined row, appends it to gameLogString and starts a send if none is pending. Otherwise
 * WriteCSV appends a 68-field row to the file at csvPath, putting a header first when the file is
 * new, and passes the same text to SendCSVToServer. Init must run before any WriteLog, since it
 * sets id and hands the settings to _init. Level start and end, and the errors and exceptions
 * caught by the base class, all arrive through WriteLog.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Launcher.PlatformCommunication;
using Launcher;

namespace Tambola
{
    public class LogController : BaseLogController
    {

        public override void Init(LogsInfo logsData, string fileName = "temp")
        {

            // The "Test" row is written only after _init, so it follows whatever mode and path
            // _init has set.
            id = "game";
            _init(logsData, fileName);
            WriteLog(GameLogType.GeneralLog, "Test");
        }

        public void WriteLog(string logType, string logString = "", string stackTrace = "", string gameState = "",
            string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "", string functioncalled = "",
            string gameEnd = "", string APICall = "", string clicked = "",
            string dabbedNumber = "", string ClaimStatus = "")
        {
            // The GeneralLog text inside the type name is swapped for _prefix; any type name that
            // doesn't contain it passes through unchanged.
            logType = logType.Replace(GameLogType.GeneralLog, _prefix);

            // Local time, formatted by the current culture.
            string logDate = DateTime.Now.ToString();

            if (_batchingLogs)
            {
                // The runs of empty fields keep the platform values at fixed positions in the
                // batched row, and internet reachability is written as its enum number.
                string platformColumns = PlatformModel.Ins.IsUserInGame + "," + PlatformModel.Ins.isOnline + ",,,,,,,,,,," + (int)Application.internetReachability + ",," + PlatformModel.Ins.transaction.txnId + "," + PlatformModel.Ins.transaction.refId;

                string row = gameId + ",," + logType + "," + logDate + ",," + platformColumns + "," + logString + "," + stackTrace + "," + GameSettingCtrl.maxOrMuzz + "," + GameSettingCtrl.diamondOrAuto + "," + gameState + "," + soundStatus + ",,," + tutorialCurrentScreen + "," + tutorialScreenLength + "," + functioncalled + "," + PlatformModel.Ins.gameEntryPoint.ToString()
                    + "," + gameEnd;

                // Rows in the batch are separated by LOGOUTER, not by a newline.
                gameLogString.Append(row + LOGOUTER);
                // While isLogSent is true, no send starts here and the new row just waits in
                // gameLogString.
                if (!isLogSent)
                    SendLogs();
            }
            else
            {

                // The arguments go by position in WriteCSV's own order, which differs from
                // WriteLog's. Any change to either parameter list has to be matched here.
                WriteCSV(logType, soundStatus, tutorialCurrentScreen, tutorialScreenLength, gameState, functioncalled,
                             gameEnd, APICall, clicked,
                             dabbedNumber, ClaimStatus, logString, stackTrace);
            }

        }

        public void WriteCSV(string logType, string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenLength = "",
            string gameState = "", string functioncalled = "",
            string gameEnd = "", string APICall = "", string clicked = "",
            string dabbedNumber = "", string ClaimStatus = "", string logString = "", string stackTrace = "")
        {
            // An empty path means nothing is written to disk and nothing is sent to the server.
            if (csvPath.Length == 0)
            {
                Debug.Log("CSV Path null for Writing");
                return;
            }

            StringBuilder data = new StringBuilder();
            // The column order must match the header built below (68 columns). Each GetCSVFormat
            // call adds a run of fields.
            data.Append(GetCSVFormat(gameId, GameName.Tambola, logType, DateTime.Now, "", APICall, "", "", "", "", "", "", "", "", "", "", "", "", PlatformModel.Ins.VendorId));
            data.Append(GetCSVFormat(GameSettingCtrl.maxOrMuzz, GameSettingCtrl.diamondOrAuto, gameState, soundStatus, "", ""));
            data.Append(GetCSVFormat(tutorialCurrentScreen, tutorialScreenLength, functioncalled, PlatformModel.Ins.gameEntryPoint.ToString(), gameEnd));
            data.Append(GetCSVFormat("", "", "", "", "", ""));

            data.Append(GetCSVFormat(dabbedNumber, ClaimStatus, PlatformModel.Ins.IsUserInGame.ToString(), PlatformModel.Ins.isOnline.ToString()));
            data.Append(GetCSVFormat("", "", "", "", "", "", "", "", "", "", "", ""));
            // logString and stackTrace sit next to the transaction ids near the end of the row,
            // not beside the state columns.
            data.Append(GetCSVFormat(logString, stackTrace, (int)Application.internetReachability, "", PlatformModel.Ins.transaction.txnId, PlatformModel.Ins.transaction.refId));
            data.Append(GetCSVFormat("", "", "", "", "", "", "", "", "", ""));

            // Each row ends with one newline, and AppendAllText adds none of its own.
            data.Append("\n");

            // The header is put in front of the first row of a new file.
            if (!File.Exists(csvPath))
            {
                // This is set to true only on the call that is about to create the file.
                csvSomethingWrittenFrist = true;

                // The header's first cell, GameName.Tambola, sits over the gameId field, so header
                // and row line up one to one. For example, field 6 is apiCalled over APICall and
                // field 19 is vendorKey over VendorId.
                string header = GetCSVFormat(GameName.Tambola, "gameName", "logType", "logDate", "sendToServer", "apiCalled", "customerID", "channelId",
                    "appPackageName", "sdkVersionCode", "appVersion", "patcherVersion", "appSize", "PPVersion", "zipSize", "packageName", "packageVersion", "md5", "vendorKey",
                    "isMuzik", "isDiamond", "gameState", "soundStatus", "deviceModel", "osVersion", "tutorialCurrentScreen", "tutorialScreenLength", "functioncalled", "gameEntryPoint",
                    "gameEnd", "dna1", "dna2", "dna3", "dna4", "dna5", "dna6",
                    "dabbedNumber", "ClaimStatus", "IsUserInGame", "isOnline", "apiEndPoint", "statusCode", "apiType", "refreshCall", "statusFrom", "isGameSceneLoaded", "isGameClose", "buyinBackButton",
                    "subSec1", "subSec2", "subSec3", "subSec4", "logString", "stackTrace", "internetType", "token", GameLogEvent.TxnId, "refId", "APIstartTime", "totalAPITime",
                    "internetType", "", "", "", GameLogEvent.apiTimeTaken, GameLogEvent.reason, "txnStatus", "tutorialGameLogEvents");


                // With the header put in front, one append writes both header and first row, and
                // the send below receives both.
                data.Insert(0, header + "\n");
            }

            File.AppendAllText(csvPath, data.ToString());

            // Runs after the local append, with the row text, plus the header when the file was
            // new.
            SendCSVToServer(data);
        }

        /// <summary>
        /// The level start and end rows, in this game's columns.
        /// </summary>
        public override void SendLevelStartLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Games.LogsConstants.Gamestate.Playing, APICall: Games.LogsConstants.API.GameStart);
        }
        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.APICall, gameState: Games.LogsConstants.Gamestate.GameOver, APICall: Games.LogsConstants.API.SubmitScore);
        }

        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            // Warnings and plain logs are dropped. Only errors and exceptions become GameError
            // rows, with the stack trace in its own column.
            if (logType == LogType.Error || logType == LogType.Exception)
                WriteLog(GameLogType.GameError, logString, stackTrace);
        }


    }
}
