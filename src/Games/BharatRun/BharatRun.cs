namespace Games.BharatRun
{
    /// <summary>
    /// The run's session state: the city (scene) name the logs name, and whether the tutorial is on.
    /// </summary>
    public static class BharatRun
    {
        public static string sceneName;

        public static bool isTutorial;
    }
}
