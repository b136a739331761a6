using FruitMandi.PlatformCommunication;
using Games;
using Launcher;
using Launcher.PlatformCommunication;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FruitMandi.PlatformCommunication
{
    /// <summary>
    /// Same name as the Spaceninja.PlatformCommunication class. The namespace decides which one is
    /// used.
    /// </summary>
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// StartGame plays the round again from its start; NoLives opens the lives purchase.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    CommonGameEndCtrl.RestartGame(GameKeys.FruitMandi);
                    break;
                case PlatfromToUnityEventTypes.NoLives:
                    PurchaseLivesManager.instance.BuyLivesClick();
                    break;
            }
        }

        /// <summary>
        /// Game-start data is the launcher's to keep.
        /// </summary>
        public void HandleGameStartData(GameStartData gameStartData)
        {
            new Launcher.ReceivedMsgCtrl().HandleGameStartData(gameStartData);
        }
    }
}
