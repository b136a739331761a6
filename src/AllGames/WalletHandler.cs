namespace AllGames
{
    /// <summary>
    /// The player's wallet balance, as the platform last reported it.
    /// </summary>
    public static class WalletHandler
    {
        public static float walletAmount;

        public static float GetWalletAmount()
        {
            return walletAmount;
        }
    }
}
