using System.Runtime.CompilerServices;
using Spaceninja.PlatformCommunication;
using UnityEngine;

namespace Spaceninja
{
	public class GameService : IGame
	{
		/// <summary>
		/// Static, so every GameService shares one set of log and message controllers, each made on
		/// first use.
		/// </summary>
		private static LogController logController;
		private static SendMsgCtrl sendMsgCtrl;
		private static ReceivedMsgCtrl receivedMsgCtrl;
		public BaseLogController BaseLogsCtrl => LogsCtrl;
		public LogController LogsCtrl
		{
			get
			{
				if (logController == null)
				{
					logController = new LogController();
					logController.Init(PersistentData.logsInfo);
				}
				return logController;
			}
		}
		/// <summary>
		/// Exposed as the interface so callers do not depend on ReceivedMsgCtrl.
		/// </summary>
		public IReceivedMsgCtrl ReceivedMsgCtrl => receivedMsgCtrl ?? (receivedMsgCtrl = new ReceivedMsgCtrl());
		public SendMsgCtrl SendMsgCtrl => sendMsgCtrl ?? (sendMsgCtrl = new SendMsgCtrl());

		/// <summary>
		/// The settings the how-to-play screen opened with, written to the game's log.
		/// </summary>
		public void Ninja_HelpfulHumans_HowToPlay(float spawnRateAliens, float spawnRateHumans, float widthOfAlienSpawn, float widthOfHumanSpawn, Vector3 vSpeeds, Vector3 hSpeeds, Vector3 scales)
		{
			LogsCtrl.WriteLog(GameLogType.APICall, $"HowToPlay settings: aliens {spawnRateAliens}, humans {spawnRateHumans}, widths {widthOfAlienSpawn}/{widthOfHumanSpawn}, vSpeeds {vSpeeds}, hSpeeds {hSpeeds}, scales {scales}", APICall: "Ninja_HelpfulHumans_HowToPlay");
		}

		/// <summary>
		/// A how-to-play click or swipe, by name.
		/// </summary>
		public void Ninja_HelpfulHumans_BtnClick(string btnName)
		{
			LogsCtrl.WriteLog(GameLogType.APICall, "Clicked: " + btnName, APICall: "Ninja_HelpfulHumans_BtnClick:" + btnName);
		}

		/// <summary>
		/// The respawn countdown of a lost ship, in seconds.
		/// </summary>
		public void Ninja_AttackOfTheLazyDead_Countdown(int seconds)
		{
			LogsCtrl.WriteLog(GameLogType.GameState, "Respawn in " + seconds + "s", gameState: "RespawnCountdown", APICall: "Ninja_AttackOfTheLazyDead_Countdown:" + seconds);
		}
	}
}
