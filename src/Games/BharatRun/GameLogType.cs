/*
 * Names the log types this game adds to the base ones; each string goes in the logType column of a
 * log row.
 */
using Games.BharatRun;
using Launcher;
using UI;

namespace Games.BharatRun
{
	public class GameLogType : BaseLogController.BaseLogType
	{
		public GameLogType()
		{
		}

		public const string ScoreUpdate = "ScoreUpdate";
		public const string GameState = "GameState";
		public const string SoundStatus = "SoundStatus";
		public const string APICall = "APICall";
		public const string Level = "Level";
	}
}
