using Launcher.PlatformCommunication;

namespace Spaceninja
{
    /// <summary>
    /// Several Logtype specific to game that is compatiable with BaseUIManager.WriteLog
    /// </summary>
    public class GameLogType : BaseLogController.BaseLogType
    {
        //Game state in game, including pause, restart, game over, etc...
        public const string GameState = "GameState";

        //The background music and voice status
        public const string SoundStatus = "SoundStatus";

        //Called when calling API to get or send game data(config, score, context)
        public const string APICall = "APICall";

        /// <summary>
        /// Slice and ScoreUpdate carry no comment of their own; they are names passed as log types
        /// like the constants above.
        /// </summary>
        public const string Slice = "Slice";

        public const string ScoreUpdate = "ScoreUpdate";
    }

    /// <summary>
    /// Extends the platform log controller with game-specific CSV columns.
    /// </summary>
    public class LogController : BaseLogController
    {
        /// <summary>
        /// The columns WriteCSV writes, after the date and time.
        /// </summary>
        protected override string CSVHeaderLine => "dateTime,id,logType,local,month,timeZone,gameState,soundStatus,tutorialCurrentScreen,prevScore,currScore,gameEnd,APICall,Slice";

        public override void SendLevelStartLogs()
        {
            WriteLog(GameLogType.GameState, "Level start", gameState: Games.LogsConstants.Gamestate.Playing, APICall: Games.LogsConstants.API.GameStart);
        }

        public override void LevelEndLogs()
        {
            WriteLog(GameLogType.GameState, "Level end", gameState: Games.LogsConstants.Gamestate.GameOver, APICall: Games.LogsConstants.API.SubmitScore);
        }

        /// <summary>
        /// Passing through to the base keeps only the system default log types registered.
        /// </summary>
        public override void Init(LogsInfo logsData, string fileName = "temp")
        {
            //Game Developer Input:
            //Please input your defined log type after system default type
            base.Init(logsData, fileName);//Don't use custom log type
        }

        //Only use for type that there's objective context or reaction to tell in CSV sheet
        //Game Developer Input:
        //Creat your own engineer friendly interface, and I pick some parameters below to show 
        public void WriteLog(string logType, string logString = "", string stackTrace = "",
                            //Game Developer Input
                            string gameState = "", string soundStatus = "", string tutorialCurrentScreen = "",
                            string prevScore = "", string currScore = "", string gameEnd = "", string APICall = "", string Slice = "")
        {
            //Game Developer Input:
            //Please input your defined log type first, then final log string, default parameter must be placed in last
            WriteCSV(logType, soundStatus, tutorialCurrentScreen, gameState, prevScore, currScore, gameEnd, APICall, Slice);
            // The CSV line is built first, then the base writes the plain log entry with the same
            // type.
            base.WriteLog(logType, logString, stackTrace);//Don't use custom log type
        }

        //CSV: if string param is an empty string, never occupy row in csv.
        // table id   log type        localization date  sound status  content        
        //    1        boot            Asia	  Jan		Start boot phase	                         
        //    2        api call        Asia     Jan       API called: xxxx                          
        //    3        TutorialScreen  Europe   March     Enter tutorial scr: taxi round             
        //    4        Screen          America  Jan       Enter screen: cockpit                      
        public void WriteCSV(string logType, string soundStatus = "", string tutorialCurrentScreen = "",
                            string gameState = "", string prevScore = "", string currScore = "",
                            string gameEnd = "", string APICall = "", string Slice = "")
        {
            //Create CSV by using StringBuilder for faster Concatenate string performace
            _csvBuilder.Clear();//Clear first then append string

            //Common parameters
            _csvBuilder.Append(_logCount++);//table ID
            // Column order is fixed: id, log type, Local, Month, time zone, then the game columns;
            // readers of the sheet depend on this order.
            _csvBuilder.Append(",");//append a comma to seperate column            
            _csvBuilder.Append(logType);
            _csvBuilder.Append(",");
            // Local and Month are written with ToString, so the CSV holds their names or values
            // exactly as ToString renders them.
            _csvBuilder.Append(Local.ToString());
            _csvBuilder.Append(",");
            _csvBuilder.Append(Month.ToString());
            _csvBuilder.Append(",");
            // The time zone column comes from CountryUtility.GetTimeZone using the same Local value.
            _csvBuilder.Append(CountryUtility.GetTimeZone(Local));//time zone
            _csvBuilder.Append(",");

            //Game Developer Input
            _csvBuilder.Append(gameState);
            // Empty parameters still write an empty cell between commas, so every row keeps the
            // same column count.
            _csvBuilder.Append(",");
            _csvBuilder.Append(soundStatus);
            _csvBuilder.Append(",");
            _csvBuilder.Append(tutorialCurrentScreen);
            _csvBuilder.Append(",");
            // Values are appended unquoted, so a comma inside any argument shifts all later
            // columns.
            _csvBuilder.Append(prevScore);
            _csvBuilder.Append(",");
            _csvBuilder.Append(currScore);
            _csvBuilder.Append(",");
            _csvBuilder.Append(gameEnd);
            _csvBuilder.Append(",");
            _csvBuilder.Append(APICall);
            _csvBuilder.Append(",");
            // No separator after the last column, so the row holds exactly one comma fewer than
            // its column count.
            _csvBuilder.Append(Slice);
            WriteToFileCSV("," + _csvBuilder);

            //Game must call WriteCSV: WriteCSV("APICall", "API called", APICall:"xxxx");
        }

        /// <summary>
        /// Errors and exceptions caught by Unity are forwarded only while AutoCatchLog is true.
        /// </summary>
        protected override void AutoCatchWriteLog(UnityEngine.LogType logType, string logString, string stackTrace)
        {
            // When AutoCatchLog is false, automatically caught logs are dropped here.
            if (AutoCatchLog)//Set true to auto catch error and exception
            {
                //Game Developer Input:
                //You can custom template of log file to auto catched logger
                //Here I use base's template: Error or Exception
                base.AutoCatchWriteLog(logType, logString, stackTrace);//Don't use custom log type
            }
        }
    }
}
