namespace Spaceninja.PlatformCommunication
{
    /// <summary>
    /// The game's events to the platform: EndGame carries the round's result.
    /// </summary>
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        EndGame
    }

    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }
}
