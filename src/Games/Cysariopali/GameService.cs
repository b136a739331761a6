/*
 * Hands out the game's log, send and receive controllers. Each is made on first use and kept in a
 * static field, so every GameService, including the one in GameManager and those GameStartCtrl
 * creates, shares the same three. The log controller is initialised with PersistentData.logsInfo
 * once, when it is first made.
 */
using Games.Cysariopali.PlatformCommunication;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    public class GameService : IGame
    {
        private static LogController logController;

        private static SendMsgCtrl sendMsgCtrl;

        private static ReceivedMsgCtrl receivedMsgCtrl;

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
        /// Returns the same controller as LogsCtrl.
        /// </summary>
        public BaseLogController BaseLogsCtrl => LogsCtrl;

        public SendMsgCtrl SendMsgCtrl
        {
            get
            {
                if (sendMsgCtrl == null)
                    sendMsgCtrl = new SendMsgCtrl();
                return sendMsgCtrl;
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
    }
}
