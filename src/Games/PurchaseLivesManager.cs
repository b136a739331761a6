namespace Games
{
    /// <summary>
    /// Opens the lives store: the platform is asked for lives and answers with the packs on offer.
    /// </summary>
    public class PurchaseLivesManager
    {
        public static readonly PurchaseLivesManager instance = new PurchaseLivesManager();

        public void BuyLivesClick()
        {
            AllGames.LivesFeature.SendMsgCtrl.CheckLivesAvailability();
        }
    }
}
