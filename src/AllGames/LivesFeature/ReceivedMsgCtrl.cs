/*
 * Turns the platform's lives messages into screens of the lives purchase handler found on
 * CommunicationCtrl.instance, and hands game-start data on to the launcher's controller.
 * LivesFeatureService.OnReceiveMsgEvent and CommunicationCtrl.ReceiveMsgFromPlatform pass an event
 * number and a JSON string, which HandleReceviedMsg parses into the type each event needs.
 */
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
            LivesPurchaseHandler livesPurchaseHandler = CommunicationCtrl.instance.livesPurchaseHandler;
            // Runs for every event before the switch, so an event type with no case below still
            // refreshes the canvas.
            livesPurchaseHandler.DisplayFreshCanvas();
            switch ((PlatformToUnityEventType)eventType)
            {
                case PlatformToUnityEventType.LivesAvailable:
                    livesPurchaseHandler.OnExitLivesRelatedPopupClicked();
                    break;
                case PlatformToUnityEventType.LivesPacks:
                    // JsonUtility fills only the fields the JSON names, so a payload from
                    // OnReceiveMsgEvent that lacks a field leaves that field at its default.
                    LivesPacksInfo livesPacksInfo = JsonUtility.FromJson<LivesPacksInfo>(eventData);
                    // The wallet balance is copied into WalletHandler for packs and for a
                    // successful purchase, while a failed purchase leaves it unchanged.
                    AllGames.WalletHandler.walletAmount = livesPacksInfo.walletBalance;
                    livesPurchaseHandler.DisplayLivesPacks(livesPacksInfo);
                    break;
                case PlatformToUnityEventType.PurchaseSuccess:
                    PurchaseSuccess purchaseSuccess = JsonUtility.FromJson<PurchaseSuccess>(eventData);
                    AllGames.WalletHandler.walletAmount = purchaseSuccess.walletBalance;
                    livesPurchaseHandler.DisplayPurchaseSuccess(purchaseSuccess.walletBalance, purchaseSuccess.packDescription);
                    break;
                case PlatformToUnityEventType.PurchaseFail:
                    PurchaseFailure purchaseFailure = JsonUtility.FromJson<PurchaseFailure>(eventData);
                    livesPurchaseHandler.DisplayPurchaseFailed(purchaseFailure.walletBalance, purchaseFailure.packDescription, purchaseFailure.displayMsg);
                    break;
                case PlatformToUnityEventType.NoLivesAndNotAvailableToBuy:
                    livesPurchaseHandler.DisplayNoLives(JsonUtility.FromJson<DisplayMsgInfo>(eventData).displayMsg);
                    break;
            }
        }

        /// <summary>
        /// Game-start data is the launcher's to keep.
        /// </summary>
        public void HandleGameStartData(Launcher.PlatformCommunication.GameStartData gameStartData)
        {
            // A fresh launcher controller is enough, since its HandleGameStartData keeps
            // everything in PersistentData.
            new Launcher.ReceivedMsgCtrl().HandleGameStartData(gameStartData);
        }

    }
}
