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
                return null;
            }
        }

        public LogController LogsCtrl
        {
            get
            {
                return null;
            }
        }

        public IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                return null;
            }
        }

        public SendMsgCtrl SendMsgCtrl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// These controllers are static, so every GameService instance shares the same log, send
        /// and receive controllers.
        /// </summary>
        private static LogController logController;

        private static SendMsgCtrl sendMsgCtrl;

        private static ReceivedMsgCtrl receivedMsgCtrl;
    }
}
