using System.Runtime.CompilerServices;
using Games.Cysariopali.PlatformCommunication;

namespace Spaceninja
{
	public class GameService : IGame
	{
		/// <summary>
		/// Static, so every GameService shares one set of log and message controllers.
		/// </summary>
		private static LogController logController;
		private static SendMsgCtrl sendMsgCtrl;
		private static ReceivedMsgCtrl receivedMsgCtrl;
		public BaseLogController BaseLogsCtrl { get; }
		public LogController LogsCtrl { get; }
		/// <summary>
		/// Exposed as the interface so callers do not depend on ReceivedMsgCtrl.
		/// </summary>
		public IReceivedMsgCtrl ReceivedMsgCtrl { get; }
		public SendMsgCtrl SendMsgCtrl { get; }
	}
}
