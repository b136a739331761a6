/*
 * Lazily creates one shared log controller, one message sender and one received-message handler,
 * and hands them out. They live in static fields, so every GameService instance, including ones
 * made on the spot, reaches the same three objects. The log controller is initialised with the
 * persistent logs info on its first read.
 */
using Daadi;
using Daadi.Services;

namespace Daadi
{
    public class GameService: IGame
    {
        private static LogController logController;
        private static SendMsgCtrl sendMsgCtrl;
        private static ReceivedMsgCtrl receivedMsgCtrl;

        public IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                if (receivedMsgCtrl == null)
                    receivedMsgCtrl = new ReceivedMsgCtrl();
                return receivedMsgCtrl;
            }
        }

        /// <summary>
        /// Created once, with its log files, and shared by every GameService.
        /// </summary>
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
        /// Returns the same object as LogsCtrl under its base type, so it is created and
        /// initialised the same way.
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
    }
}
