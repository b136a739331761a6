using Games.BharatRun.PlatformCommunication;
using Launcher;
using Launcher.PlatformCommunication;
using UI;
using UnityEngine;

namespace Games.BharatRun
{
    public class GameService : IGame
    {
        public BaseLogController BaseLogsCtrl { get; }

        public LogController LogsCtrl { get; }

        public IReceivedMsgCtrl ReceivedMsgCtrl { get; }

        /// <summary>
        /// Qualified name keeps this type apart from the other imported PlatformCommunication
        /// namespace.
        /// </summary>
        public Games.BharatRun.PlatformCommunication.SendMsgCtrl SendMsgCtrl { get; }

        /// <summary>
        /// These static fields are shared by every GameService, separately from the read-only
        /// instance properties.
        /// </summary>
        private static LogController logController;

        private static Games.BharatRun.PlatformCommunication.SendMsgCtrl sendMsgCtrl;

        private static Games.BharatRun.PlatformCommunication.ReceivedMsgCtrl receivedMsgCtrl;
    }
}
