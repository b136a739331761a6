using System;
using Custom.Utils;
using Launcher.PlatformCommunication;
using UnityEngine;

/// <summary>
/// Subclasses supply Init and AutoCatchWriteLog; file creation, moving and renaming are shared
/// here.
/// </summary>
public abstract class BaseLogController
{
	public class BaseLogType
	{
		public readonly string Error;

		public readonly string Assert;

		public readonly string Warning;

		public readonly string Log;

		public readonly string Exception;
	}

	protected const string INITIAL_FILE_NAME = "temp";

	protected FileWriterUtil fileWriter;

	private DebugLogsCatcher debugLogsCatcher;

	/// <summary>
	/// The default file name repeats INITIAL_FILE_NAME, so keep the two in step if either changes.
	/// </summary>
	public abstract void Init(LogsInfo logsPaths, string fileName = "temp");

	/// <summary>
	/// Its parameters follow Unity's log callback shape: type, message, stack trace.
	/// </summary>
	protected abstract void AutoCatchWriteLog(LogType logType, string logString, string stackTrace);

	protected void CreateFile(LogsInfo logsData, string fileName, string csvHeaderLine, LogSupportType logSupportType)
	{
	}

	protected void MoveAllExistingFilesToDestination(LogsInfo logsPaths)
	{
	}

	public void RenameTheFile(string newFileName)
	{
	}

	/// <summary>
	/// The level-start rows, written when the platform starts a level.
	/// </summary>
	public virtual void SendLevelStartLogs()
	{
	}

	/// <summary>
	/// The level-end rows, written when the platform ends a level.
	/// </summary>
	public virtual void LevelEndLogs()
	{
	}

	protected string GetDateTime()
	{
		return null;
	}
}
