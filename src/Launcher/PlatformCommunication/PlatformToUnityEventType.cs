namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// Launcher messages from the platform; the platform sends the number.
    /// </summary>
    public enum PlatformToUnityEventType
    {
        appLaunchData = 0,
        gameStartData = 1
    }
}
