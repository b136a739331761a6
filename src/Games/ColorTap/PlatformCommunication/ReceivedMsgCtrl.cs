using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.ColorTap.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// StartGame carries the game start data; NoLives ends the round.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    HandleGameStartData(JsonUtility.FromJson<GameStartData>(data));
                    break;
                case PlatfromToUnityEventTypes.NoLives:
                    GameManager.Instance.GameOver();
                    break;
            }
        }

        /// <summary>
        /// The platform starts a level with its start data: a fresh round begins.
        /// </summary>
        public void HandleGameStartData(GameStartData gameStartData)
        {
            PersistentData.gameStartData = gameStartData;
            GameManager.Instance.StartGame();
        }
    }
}
