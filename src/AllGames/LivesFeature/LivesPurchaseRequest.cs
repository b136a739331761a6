using System;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// Asks the platform whether lives are available.
    /// </summary>
    [Serializable]
    public class LivesPurchaseRequest : GameInfo
    {
    }
}
