namespace Games.Cysariopali
{
    /// <summary>
    /// The two sides' tags: player 1 and the AI (player 2).
    /// </summary>
    public static class GamerTag
    {
        public const string player1 = "player1";
        public const string player2 = "player2";
    }
}
