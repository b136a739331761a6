using UnityEngine;

namespace Games.ColorTap.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// Every message goes unchanged to the base handler.
        /// </summary>
        public override void HandleReceviedMsg(int dataType, string data)
        {
            base.HandleReceviedMsg(dataType, data);
        }
    }
}
