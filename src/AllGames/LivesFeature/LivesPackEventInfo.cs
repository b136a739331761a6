/*
 * Serializable payloads and event-type enums for the lives feature. They cover the pack list with
 * the wallet balance and the chosen store product, the purchase success and failure results, and
 * the event names sent each way between the game and the platform.
 */
using System.Collections.Generic;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// The Serializable attribute lets Unity serialize the public fields, so renaming a field
    /// changes its serialized name.
    /// </summary>
    [System.Serializable]
    public class LivesPacksInfo
    {
        public float walletBalance;
        public string noBalanceMsg;
        public List<EachPackInfo> packs;

        /// <summary>
        /// Store product bought for the selected pack.
        /// </summary>
        public string skuId;
    }

    [System.Serializable]
    public class PurchaseSuccess
    {
        public float walletBalance;

        public string packDescription;
    }

    [System.Serializable]
    public class PurchaseFailure
    {
        public float walletBalance;

        public string packDescription;
        public string displayMsg;
    }

    public enum UnityToPlatformEventType
    {
        AreLivesAvailable,
        PurchasePack,
        AddMoney
    }

    public enum PlatformToUnityEventType
    {
        LivesAvailable,
        LivesPacks,
        PurchaseSuccess,
        PurchaseFail,
        NoLivesAndNotAvailableToBuy
    }
}
