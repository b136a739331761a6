namespace Games.Cysariopali
{
    /// <summary>
    /// The mode of the last match played.
    /// </summary>
    public static class Settings
    {
        public enum CHAMPIONTYPE { SINGLEPLAYER, MULTIPLAYER }

        public static CHAMPIONTYPE championType;
    }
}
