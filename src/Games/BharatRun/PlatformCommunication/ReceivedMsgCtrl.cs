using UnityEngine;

namespace Games.BharatRun.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// Receives one message from the hosting app, tagged by integer dataType.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
        }
    }
}
