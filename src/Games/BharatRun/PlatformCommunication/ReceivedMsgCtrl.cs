using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.BharatRun.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// Receives one message from the hosting app, tagged by integer dataType. StartGame carries
        /// the levels config and plays the run from its start; NoLives opens the lives purchase.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    ConfigData.SetLevelsConfig(data);
                    CommonGameEndCtrl.RestartGame(GameKeys.BharatRun);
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
