/*
 * Routes platform messages by event code. A start message is parsed from JSON, logged as a game
 * start and API call, and restarts the shared game manager. A no-lives message opens the lives
 * purchase. Any other code is ignored.
 */
using Daadi.Services;
using Games;
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Daadi
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        #region IReceivedMsgCtrl
        
        /// <summary>
        /// StartGame starts a fresh board with the platform's start data; NoLives opens the lives
        /// store.
        /// </summary>
        public  void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    HandleGameStartData(JsonUtility.FromJson<GameStartData>(data));
                    break;
                case PlatfromToUnityEventTypes.NoLives:
                    PurchaseLivesManager.instance.BuyLivesClick();
                    break;
            }
        }

        public void HandleGameStartData(GameStartData gameStartData)
        {
            // A fresh GameService still writes through the shared static log controller.
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.GameStarted, APICall: API.GameStart);
            MorrisGameManager.Instance.RestartGame();
        }

        #endregion
    }
}
