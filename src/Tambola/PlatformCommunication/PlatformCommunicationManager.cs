namespace Tambola.PlatformCommunication
{
    /// <summary>
    /// Tambola's own event types; the names are the eventType the platform reads.
    /// </summary>
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        RuleMsg,
        GameOver
    }

    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }
}
