using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Gives access to the log and message controllers, which are held in static fields.
    /// </summary>
    public class GameService : IGame
    {
        #region Parameters

        /// <summary>
        /// Nothing here assigns these fields, so the getters return whatever was set elsewhere.
        /// </summary>
        static LogController logController;
        static Games.Cysariopali.PlatformCommunication.SendMsgCtrl sendMsgCtrl;
        static Games.Cysariopali.PlatformCommunication.ReceivedMsgCtrl receivedMsgCtrl;

        #endregion

        #region Properties

        public override BaseLogController BaseLogsCtrl
        {
            get
            {
                return logController;
            }
        }

        /// <summary>
        /// The same object as BaseLogsCtrl, but typed so the game-specific WriteLog can be called.
        /// </summary>
        public LogController LogsCtrl
        {
            get
            {
                return logController;
            }
        }

        public override IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                return receivedMsgCtrl;
            }
        }


        public Games.Cysariopali.PlatformCommunication.SendMsgCtrl SendMsgCtrl
        {
            get
            {
                return sendMsgCtrl;
            }
        }

        #endregion
    }
}
