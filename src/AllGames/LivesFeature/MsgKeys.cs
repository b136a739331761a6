using System;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// The lives messages the test buttons play.
    /// </summary>
    public enum MsgKeys
    {
        IsLifeAvailable,
        LifePackPurchase,
        LifePackPurchaseCallBack,
        NoLives
    }

    public enum PayloadResult
    {
        SUCCESS,
        FAILED
    }

    [Serializable]
    public class PayloadData
    {
        public PayloadResult data;
    }
}
