using System;
using UnityInteropLayer;

namespace FruitMandi.PlatformCommunication
{
    /// <summary>
    /// Sends FruitMandi's messages to the platform: the result of a round when it ends.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        [Serializable]
        public class GameEndData
        {
            public int score;
            public string gameEnd;
        }

        public void SendGameEnd(int score, string gameEnd)
        {
            SendMsg(API.GameEnd, UnityToPlatformEventTypes.GameEnd, new GameEndData { score = score, gameEnd = gameEnd });
        }
    }
}
