using System;
using Games;
using UnityInteropLayer;

namespace Games.BharatRun.PlatformCommunication
{
    /// <summary>
    /// Sends BharatRun's messages to the platform: the score of a run when it ends.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        [Serializable]
        public class GameEndData
        {
            public int score;
        }

        public void SendGameEnd(int score)
        {
            SendMsg(LogsConstants.API.GameEnd, UnityToPlatformEventTypes.GameEnd, new GameEndData { score = score });
        }
    }
}
