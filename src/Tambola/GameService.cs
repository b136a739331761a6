/*
 * Hands out lazily created log, send and receive controllers. The backing fields are static, so
 * every GameService reaches the same three objects, including the ones made with new in
 * NumberBoard and GameStartCtrl.
 */
using UnityEngine;
using Launcher;
using Launcher.PlatformCommunication;
using Games.Core;

namespace Tambola
{
    public class GameService : IGame
    {
        private static LogController logController;
        private static PlatformCommunication.SendMsgCtrl sendMsgCtrl;
        private static PlatformCommunication.ReceivedMsgCtrl receivedMsgCtrl;

        public BaseLogController BaseLogsCtrl
        {
            get { return LogsCtrl; }
        }

        public LogController LogsCtrl
        {
            get
            {
                // The controller is created and given PersistentData.logsInfo on first use.
                // BaseLogsCtrl reads through this property, so either property triggers that
                // single Init.
                if (logController == null)
                {
                    logController = new LogController();
                    logController.Init(PersistentData.logsInfo);
                }
                return logController;
            }
        }

        public IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                // Made on first access and then kept for the rest of the process.
                if (receivedMsgCtrl == null)
                    receivedMsgCtrl = new PlatformCommunication.ReceivedMsgCtrl();
                return receivedMsgCtrl;
            }
        }

        public PlatformCommunication.SendMsgCtrl SendMsgCtrl
        {
            get
            {
                if (sendMsgCtrl == null)
                    sendMsgCtrl = new PlatformCommunication.SendMsgCtrl();
                return sendMsgCtrl;
            }
        }
    }
}
