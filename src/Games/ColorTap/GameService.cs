using Games.ColorTap.PlatformCommunication;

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
        /// The controllers are static, so every service hands out the same ones.
        /// </summary>
        public static GameService Instance { get; } = new GameService();

        /// <summary>
        /// BaseLogsCtrl and LogsCtrl return the same object, typed as base or derived; it is
        /// created on first use, with its log files.
        /// </summary>
        public BaseLogController BaseLogsCtrl { get => LogsCtrl; }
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
        public IReceivedMsgCtrl ReceivedMsgCtrl { get => receivedMsgCtrl ?? (receivedMsgCtrl = new ReceivedMsgCtrl()); }
        public SendMsgCtrl SendMsgCtrl { get => sendMsgCtrl ?? (sendMsgCtrl = new SendMsgCtrl()); }
    }
}
