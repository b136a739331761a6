using System;
using System.Globalization;
using System.IO;
using System.Text;
using Custom.Utils;
using Games;
using Launcher.PlatformCommunication;
using UnityEngine;

/// <summary>
/// Subclasses may override Init and AutoCatchWriteLog; file creation, moving and renaming are shared
/// here.
/// </summary>
public abstract class BaseLogController
{
	public class BaseLogType
	{
		public const string Error = "Error";

		public const string Assert = "Assert";

		public const string Warning = "Warning";

		public const string Log = "Log";

		public const string Exception = "Exception";

		public const string GeneralLog = "GeneralLog";

		public const string GameError = "GameError";

		public const string SceneCheck = "SceneCheck";

		public const string TutorialGameLogEvents = "TutorialGameLogEvents";
	}

	protected const string INITIAL_FILE_NAME = "temp";

	protected FileWriterUtil fileWriter;

	private FileWriterUtil csvWriter;

	private DebugLogsCatcher debugLogsCatcher;

	private LogsInfo logsInfo;

	protected const string LOGOUTER = "\n";

	protected string id;

	protected string _prefix;

	protected string gameId;

	protected string csvPath = "";

	protected bool _batchingLogs;

	protected bool isLogSent;

	protected bool csvSomethingWrittenFrist;

	protected bool AutoCatchLog = true;

	protected int _logCount;

	protected StringBuilder gameLogString = new StringBuilder();

	protected StringBuilder _csvBuilder = new StringBuilder();

	/// <summary>
	/// The region of the device's time zone (e.g. "Asia") and the month (e.g. "Jan") for the CSV rows.
	/// </summary>
	protected string Local => TimeZoneInfo.Local.Id.Split('/')[0];

	protected string Month => DateTime.Now.ToString("MMM", CultureInfo.InvariantCulture);

	/// <summary>
	/// The first line of the CSV file; its columns are those WriteLog and WriteCSV write.
	/// </summary>
	protected virtual string CSVHeaderLine => "dateTime,logType,logString,stackTrace,gameState,soundStatus,tutorialCurrentScreen,tutorialScreenLength,functioncalled,diceNum,finalPos,moveType,score,gameEndReason,APICall,clicked";

	/// <summary>
	/// The default file name repeats INITIAL_FILE_NAME, so keep the two in step if either changes.
	/// </summary>
	public virtual void Init(LogsInfo logsPaths, string fileName = "temp")
	{
		logsPaths = logsPaths ?? LogsInfo.Default();
		MoveAllExistingFilesToDestination(logsPaths);
		CreateFile(logsPaths, fileName, CSVHeaderLine, LogSupportType.Both);
	}

	/// <summary>
	/// Text log only: the subclass writes the CSV file at csvPath itself, header first.
	/// </summary>
	protected void _init(LogsInfo logsPaths, string fileName)
	{
		logsPaths = logsPaths ?? LogsInfo.Default();
		_prefix = id;
		gameId = PersistentData.gameInfo?.idInfo.gameId;
		MoveAllExistingFilesToDestination(logsPaths);
		CreateFile(logsPaths, fileName, null, LogSupportType.Text);
	}

	/// <summary>
	/// Its parameters follow Unity's log callback shape: type, message, stack trace.
	/// </summary>
	protected virtual void AutoCatchWriteLog(LogType logType, string logString, string stackTrace)
	{
		if (logType == LogType.Error || logType == LogType.Exception)
			WriteLog(logType.ToString(), logString, stackTrace);
	}

	protected void CreateFile(LogsInfo logsData, string fileName, string csvHeaderLine, LogSupportType logSupportType)
	{
		// A second Init releases the earlier file's writers and its log subscription.
		debugLogsCatcher?.StopSavingLogs();
		fileWriter?.Close();
		csvWriter?.Close();
		logsInfo = logsData;
		string folder = logsData.workingPath.TrimEnd('/') + "/";
		csvPath = folder + fileName + ".csv";
		if (logSupportType != LogSupportType.CSV)
			fileWriter = new FileWriterUtil(folder, fileName, ".txt");
		if (logSupportType != LogSupportType.Text)
		{
			csvWriter = new FileWriterUtil(folder, fileName, ".csv");
			csvWriter.WriteLine(csvHeaderLine);
		}
		debugLogsCatcher = new DebugLogsCatcher(AutoCatchWriteLog, logSupportType);
	}

	protected void MoveAllExistingFilesToDestination(LogsInfo logsPaths)
	{
		if (!Directory.Exists(logsPaths.workingPath))
			return;
		Directory.CreateDirectory(logsPaths.destinationPath);
		foreach (string file in Directory.GetFiles(logsPaths.workingPath))
			File.Move(file, Path.Combine(logsPaths.destinationPath, Path.GetFileName(file)), true);
	}

	public void RenameTheFile(string newFileName)
	{
		fileWriter?.RenameFile(newFileName);
		csvWriter?.RenameFile(newFileName);
		if (csvWriter != null)
			csvPath = logsInfo.workingPath.TrimEnd('/') + "/" + newFileName + ".csv";
	}

	protected void WriteLog(string logType, string logString, string stackTrace)
	{
		WriteToFile($"{GetDateTime()} > {logType}\n{logString}\n{stackTrace}");
	}

	/// <summary>
	/// The text entry and the CSV row with the game's columns.
	/// </summary>
	protected void WriteLog(string logType, string logString, string stackTrace, CSVLogsDetail detail)
	{
		WriteLog(logType, logString, stackTrace);
		WriteCSV(logType, logString, stackTrace, detail);
	}

	protected void WriteCSV(string logType, CSVLogsDetail detail)
	{
		WriteCSV(logType, "", "", detail);
	}

	private void WriteCSV(string logType, string logString, string stackTrace, CSVLogsDetail d)
	{
		WriteToFileCSV("," + FileWriterUtil.GetCsvLine(logType, logString, stackTrace, d.gameState, d.soundStatus, d.tutorialCurrentScreen,
			d.tutorialScreenLength, d.functioncalled, d.diceNum, d.finalPos, d.moveType, d.score, d.gameEndReason, d.APICall, d.clicked));
	}

	protected void WriteToFile(string logString)
	{
		fileWriter?.WriteLine(logString);
	}

	/// <summary>
	/// The row's fields each begin with a comma; the date and time fill the first column.
	/// </summary>
	protected void WriteToFileCSV(string Item)
	{
		csvWriter?.WriteLine(GetDateTime() + Item);
	}

	protected string GetCSVFormat(params object[] values)
	{
		StringBuilder format = new StringBuilder();
		foreach (object value in values)
			format.Append(value).Append(',');
		return format.ToString();
	}

	/// <summary>
	/// The batched rows are handed on to the platform's destination folder.
	/// </summary>
	protected void SendLogs()
	{
		isLogSent = true;
		SendCSVToServer(gameLogString);
		gameLogString.Clear();
		isLogSent = false;
	}

	/// <summary>
	/// The platform collects the logs from the destination folder: the rows are appended there.
	/// </summary>
	protected void SendCSVToServer(StringBuilder data)
	{
		Directory.CreateDirectory(logsInfo.destinationPath);
		File.AppendAllText(Path.Combine(logsInfo.destinationPath, Path.GetFileName(csvPath)), data.ToString());
	}

	/// <summary>
	/// The level-start rows, written when the platform starts a level.
	/// </summary>
	public virtual void SendLevelStartLogs()
	{
		WriteLog(BaseLogType.GeneralLog, "Level " + PersistentData.gameInfo?.level + " start", "",
			new CSVLogsDetail { gameState = LogsConstants.Gamestate.Playing, APICall = LogsConstants.API.GameStart });
	}

	/// <summary>
	/// The level-end rows, written when the platform ends a level.
	/// </summary>
	public virtual void LevelEndLogs()
	{
		WriteLog(BaseLogType.GeneralLog, "Level " + PersistentData.gameInfo?.level + " end", "",
			new CSVLogsDetail { gameState = LogsConstants.Gamestate.GameOver, APICall = LogsConstants.API.SubmitScore });
	}

	protected string GetDateTime()
	{
		return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}
}
