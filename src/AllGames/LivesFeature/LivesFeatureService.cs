using Launcher;
using Launcher.PlatformCommunication;
using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// This Class is for: Initializing Communication between Game and Platform
    /// </summary>
    public class LivesFeatureService : IGame
    {
        #region Importnat Parameters
        /// <summary>
        /// Every Class which implements IReceivedMsgCtrl must have
        /// </summary>
        private static ReceivedMsgCtrl receivedMsgCtrl;

        /// <summary>
        /// if the game has a log controller store its instance
        /// </summary>
        public BaseLogController BaseLogsCtrl { get { return null; } }

        /// <summary>
        /// if the game has a received msg controller returns it instance
        /// </summary>
        public IReceivedMsgCtrl ReceivedMsgCtrl { get { return receivedMsgCtrl ?? (receivedMsgCtrl = new ReceivedMsgCtrl()); } }
        #endregion

        /// <summary>
        /// The test buttons play the platform's lives messages, their payload as the message's data.
        /// </summary>
        public void OnReceiveMsgEvent(MsgKeys key, PayloadData data = null)
        {
            PlatformToUnityEventType eventType = key == MsgKeys.LifePackPurchase ? PlatformToUnityEventType.LivesPacks
                : key == MsgKeys.NoLives ? PlatformToUnityEventType.NoLivesAndNotAvailableToBuy
                : key == MsgKeys.IsLifeAvailable ? PlatformToUnityEventType.LivesAvailable
                : data.data == PayloadResult.SUCCESS ? PlatformToUnityEventType.PurchaseSuccess : PlatformToUnityEventType.PurchaseFail;
            ReceivedMsgCtrl.HandleReceviedMsg((int)eventType, JsonUtility.ToJson(data ?? new PayloadData()));
        }
    }

    /// <summary>
    /// These classes are define by platform for sending prchase msg
    /// </summary>
    [System.Serializable]
    public class PurchasePack :GameInfo
    {
        /// <summary>
        /// Pack id sent to the host with the purchase request; the other fields come from GameInfo.
        /// </summary>
        public int packId;
    }
    /// <summary>
    /// Same shape as PurchasePack, but sent under the addMoney event type.
    /// </summary>
    [System.Serializable]
    public class AddMoney :GameInfo
    {
        public int packId;
    }

}
