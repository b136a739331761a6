namespace AllGames.LivesFeature
{
    /// <summary>
    /// Tags the platform and CommunicationCtrl exchange for the lives purchase.
    /// </summary>
    public static class BlastLivesFeature
    {
        public const string purchaseCompletedTag = "purchaseCompleted";
        public const string purchaseCanceledTag = "purchaseCanceled";
        public const string purchaseFailedTag = "purchaseFailed";
        public const string backPreBuyingLives = "backPreBuyingLives";
        public const string buyLivesClikedPreBuying = "buyLivesClikedPreBuying";
        public const string buyLivesFromlivesExpiry = "buyLivesFromlivesExpiry";

        /// <summary>
        /// Set when the player ran out of moves and chose to play again with lives.
        /// </summary>
        public static bool isOutOfMoves;
    }
}
