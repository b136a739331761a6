using UnityEngine;
using Launcher.PlatformCommunication;

namespace Games.Cysariopali.PlatformCommunication
{
	/// <summary>
	/// Every platform message type is received and then ignored.
	/// </summary>
	public class ReceivedMsgCtrl : IReceivedMsgCtrl
	{
        public override void HandleReceviedMsg(int dataType, string data)
        {
            // Unknown type values fall through the switch without any effect.
            switch (dataType)
            {
                case (int)eReceivedMsgType.eLeavePlatform: //eLeavePlatform means back to platform hall from your game.
                    break;
                case (int)eReceivedMsgType.ePlayerDataReady:
                    break;
                case (int)eReceivedMsgType.ePlatformPause:
                    break;
                case (int)eReceivedMsgType.ePlatformResume:
                    break;
            }
        }
    }
}
