namespace Games.Cysariopali
{
    /// <summary>
    /// The level the platform launched (gameInfo.level); 0 before a launch.
    /// </summary>
    public static class LevelSelection
    {
        public static int level => int.TryParse(PersistentData.gameInfo?.level, out int _level) ? _level : 0;
    }
}
