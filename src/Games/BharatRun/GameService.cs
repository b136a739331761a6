/*
 * Hands out this game's log, send and receive controllers. Each one is made on first use and kept
 * in a static field. Because of this, the short-lived GameService objects made with new all share
 * the same controllers.
 */
using Games.BharatRun.PlatformCommunication;
using Launcher;
using Launcher.PlatformCommunication;
using UI;
using UnityEngine;

namespace Games.BharatRun
{
    public class GameService : IGame
    {
        public BaseLogController BaseLogsCtrl => LogsCtrl;

        public LogController LogsCtrl
        {
            get
            {
                // Init runs once, with PersistentData.logsInfo, on the first read; later reads
                // return the same controller.
                if (logController == null)
                {
                    logController = new LogController();
                    logController.Init(PersistentData.logsInfo);
                }
                return logController;
            }
        }

        /// <summary>
        /// ??= makes the controller only while the field is still null.
        /// </summary>
        public IReceivedMsgCtrl ReceivedMsgCtrl => receivedMsgCtrl ??= new Games.BharatRun.PlatformCommunication.ReceivedMsgCtrl();

        public Games.BharatRun.PlatformCommunication.SendMsgCtrl SendMsgCtrl => sendMsgCtrl ??= new Games.BharatRun.PlatformCommunication.SendMsgCtrl();

        /// <summary>
        /// These static fields are shared by every GameService; the properties create them once.
        /// </summary>
        private static LogController logController;

        private static Games.BharatRun.PlatformCommunication.SendMsgCtrl sendMsgCtrl;

        private static Games.BharatRun.PlatformCommunication.ReceivedMsgCtrl receivedMsgCtrl;
    }
}
