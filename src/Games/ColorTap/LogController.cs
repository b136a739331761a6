/*
 * Writes this game's records in two forms: WriteLog builds one labelled text record holding only
 * the fields given, and WriteCSV builds one comma row over a fixed set of columns. Both hand their
 * string to base writers, and the base level-start, level-end and error hooks are filled by
 * calling them with this game's fields.
 */
using Launcher.PlatformCommunication;
using System.Text;
using UnityEngine;

namespace Games.ColorTap
{
    public class LogController : BaseLogController
    {
        /// <summary>
        /// The fifteen columns after dateTime match WriteCSV's array in the same order, so a column
        /// added to one must be added at the same place in the other.
        /// </summary>
        protected override string CSVHeaderLine => "dateTime,logType,gameState,soundStatus,tutorialCurrentScreen,tutorialScreenTotalCount,prevScore,currScore,APICall,maxTimeForQuestion,remainingTime,maxScoreForQuestion,titleQuestion,selectedColor,selectedText,bestScore";

        /// <summary>
        /// Only forwards to the base; a caller that passes no name gets the file name temp.
        /// </summary>
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            base.Init(logsData, fileName);
        }
        /// <summary>
        /// The record is the begin marker, then label:value for each non-empty field with a
        /// separator after each, then the end marker; for example TutorialStartWriteLog(4) yields
        /// only the log type and the total count. It has no sound field; only the CSV row carries
        /// that.
        /// </summary>
        public void WriteLog(string logType, string gameState = "", string tutorialCurrentScreen = "", string tutorialScreenTotalCount = "", string prevScore = "", string currScore = "", string APICall = "", string maxTimeForQuestion = "", string remainingTime = "", string maxScoreForQuestion = "", string titleQuestion = "", string selectedColor = "", string selectedText = "", string bestScore = "", string logString = "", string stackTrace = "")
        {
            StringBuilder stringBuilder = new StringBuilder(100);
            stringBuilder.Append(Strings.BeginAPI + Strings.DefaultSeperator);
            AddLine(Strings.LogType, logType);
            AddLine(Strings.GameState, gameState);
            AddLine(Strings.TutorialCurrentScreen, tutorialCurrentScreen);
            AddLine(Strings.TutorialScreenTotalCount, tutorialScreenTotalCount);
            AddLine(Strings.PrevScore, prevScore);
            AddLine(Strings.CurrScore, currScore);
            AddLine(Strings.APICall, APICall);
            AddLine(Strings.MaxTimeForQuestion, maxTimeForQuestion);
            AddLine(Strings.RemainingTime, remainingTime);
            AddLine(Strings.MaxScoreForQuestion, maxScoreForQuestion);
            AddLine(Strings.QuestionTitle, titleQuestion);
            AddLine(Strings.SelectedColor, selectedColor);
            AddLine(Strings.SelectedText, selectedText);
            AddLine(Strings.BestScore, bestScore);
            AddLine(Strings.LogString, logString);
            AddLine(Strings.LogStacktrace, stackTrace);
            stringBuilder.Append(Strings.DefaultSeperator + Strings.EndAPI);
            // Taken after every AddLine call has run, so all fields are in it; the local function
            // below may be declared after its uses.
            string logStr = stringBuilder.ToString();

            void AddLine(string label, string value)
            {
                // Empty means not given, so such a field leaves no label in the record.
                if (value == "")
                {
                    return;
                }
                stringBuilder.Append(string.Format(@"{0}:{1}", label, value));
                stringBuilder.Append(Strings.DefaultSeperator);
            }
            WriteToFile(logStr);
        }
        public void WriteCSV(string logType, string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "", string tutorialScreenTotalCount = "", string prevScore = "", string currScore = "", string APICall = "", string maxTimeForQuestion = "", string remainingTime = "", string maxScoreForQuestion = "", string titleQuestion = "", string selectedColor = "", string selectedText = "", string bestScore = "")
        {
            var csvRow = "";
            string[] logData = new string[] { logType, gameState, soundStatus, tutorialCurrentScreen, tutorialScreenTotalCount, prevScore, currScore, APICall, maxTimeForQuestion, remainingTime, maxScoreForQuestion, titleQuestion, selectedColor, selectedText, bestScore };
            foreach (var data in logData)
            {
                // Each field gets a leading comma; the date and time fill the first column.
                csvRow += "," + data;
            }
            WriteToFileCSV(Item: csvRow);
        }
        /// <summary>
        /// The level start and end rows, in this game's columns.
        /// </summary>
        public override void SendLevelStartLogs()
        {
            // The same start record goes to both the text log and the CSV file.
            WriteLog(GameLogType.APICall, gameState: Gamestate.GamePlaying, APICall: API.GameStart);
            WriteCSV(GameLogType.APICall, gameState: Gamestate.GamePlaying, APICall: API.GameStart);
        }
        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.APICall, APICall: API.SubmitScore);
            WriteCSV(GameLogType.APICall, APICall: API.SubmitScore);
        }
        /// <summary>
        /// Only LogType.Error entries are written; Unity's separate Exception, Assert, Warning and
        /// Log types are dropped.
        /// </summary>
        protected override void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
        {
            if (logType == LogType.Error)
            {
                WriteLog(GameLogType.GameError, logString: logString, stackTrace: stackTrace);
            }
        }
    }
}
