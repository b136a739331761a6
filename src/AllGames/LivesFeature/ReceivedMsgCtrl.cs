using Launcher;
using UnityEngine;
using UnityInteropLayer;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// this class is for handling msg received from platform
    /// </summary>
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        

        /// <summary>
        /// this is called when msg has been received from Platform
        /// </summary>
        public void HandleReceviedMsg(int eventType, string eventData)
        {
            // Event type and data are ignored; every platform message is forwarded as the fixed
            // "GameStart" string.
            CommunicationCtrl.instance.ReceiveData("GameStart");
        }

        /// <summary>
        /// Game-start data is the launcher's to keep.
        /// </summary>
        public void HandleGameStartData(Launcher.PlatformCommunication.GameStartData gameStartData)
        {
            new Launcher.ReceivedMsgCtrl().HandleGameStartData(gameStartData);
        }

    }
}
