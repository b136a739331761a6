using Daadi;
using Daadi.Services;

namespace Daadi
{
    public class GameService: IGame
    {
        private static LogController logController;
        private static SendMsgCtrl sendMsgCtrl;
        private static ReceivedMsgCtrl receivedMsgCtrl;

        public  IReceivedMsgCtrl ReceivedMsgCtrl { get; }
        /// <summary>
        /// Only the getters are declared, so these properties read back null unless set elsewhere;
        /// the static fields above are never assigned to them here.
        /// </summary>
        public LogController LogsCtrl { get; }
        public BaseLogController BaseLogsCtrl { get; }
        public SendMsgCtrl SendMsgCtrl { get; }
    }
}
