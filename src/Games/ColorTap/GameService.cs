using Games.Cysariopali.PlatformCommunication;

namespace Games.ColorTap
{
    /// <summary>
    /// Exposes one shared log controller under two types, plus the message controllers.
    /// </summary>
    public class GameService : IGame
    {
        private static LogController logController = null;
        private static SendMsgCtrl sendMsgCtrl = null;
        private static ReceivedMsgCtrl receivedMsgCtrl = null;

        /// <summary>
        /// BaseLogsCtrl and LogsCtrl return the same object, typed as base or derived.
        /// </summary>
        public BaseLogController BaseLogsCtrl { get => logController; }
        public LogController LogsCtrl { get => logController; }
        public IReceivedMsgCtrl ReceivedMsgCtrl { get => receivedMsgCtrl; }
        public SendMsgCtrl SendMsgCtrl { get => sendMsgCtrl; }
    }
}
