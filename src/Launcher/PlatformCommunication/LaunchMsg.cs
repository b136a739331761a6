using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The intent extra "contentInfo": dataType "appLaunchData" or "gameStartData", data the
    /// inner JSON.
    /// </summary>
    [Serializable]
    public class LaunchMsg
    {
        public string dataType;
        public string data;
    }
}
