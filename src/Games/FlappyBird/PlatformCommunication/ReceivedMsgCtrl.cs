using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.FlappyBird.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// StartGame carries the platform's game-start data; NoLives shows the lives-over message.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    HandleGameStartData(JsonUtility.FromJson<GameStartData>(data));
                    break;
                case PlatfromToUnityEventTypes.NoLives:
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.DisplayNoLives(DisplayMsgs.noLives);
                    break;
            }
        }

        /// <summary>
        /// The player's data that the run reports: the score the platform holds for the player
        /// (0 when the platform sent no start data).
        /// </summary>
        public void HandleGameStartData(GameStartData gameStartData)
        {
            UserData.score = gameStartData?.score ?? 0;
        }
    }
}
