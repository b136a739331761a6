/*
 * Gives access to the log, send and receive controllers. Each is created on first use and kept in
 * a static field, so every new GameService() shares the same instances.
 */
using FruitMandi.PlatformCommunication;
using UnityEngine;

namespace FruitMandi
{
    public class GameService : IGame
    {
        public BaseLogController BaseLogsCtrl
        {
            get
            {
                return LogsCtrl;
            }
        }

        public LogController LogsCtrl
        {
            get
            {
                if (logController == null)
                {
                    logController = new LogController();
                    // Initialised once, with PersistentData.logsInfo.
                    logController.Init(PersistentData.logsInfo);
                }
                return logController;
            }
        }

        public IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                if (receivedMsgCtrl == null)
                    receivedMsgCtrl = new ReceivedMsgCtrl();
                return receivedMsgCtrl;
            }
        }

        public SendMsgCtrl SendMsgCtrl
        {
            get
            {
                if (sendMsgCtrl == null)
                    sendMsgCtrl = new SendMsgCtrl();
                return sendMsgCtrl;
            }
        }

        private static LogController logController;

        private static SendMsgCtrl sendMsgCtrl;

        private static ReceivedMsgCtrl receivedMsgCtrl;
    }
}
