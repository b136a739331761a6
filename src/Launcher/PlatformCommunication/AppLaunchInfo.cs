using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The platform's app-launch data (appLaunchData), read by ReceivedMsgCtrl.HandleLaunchData.
    /// </summary>
    [Serializable]
    public class AppLaunchInfo
    {
        public GameInfo gameInfo;
        public LaunchSettings settings;
        public string subscriptionId;
        public TournamentInfo tournamentInfo;
        public LogsInfo logsInfo;
    }

    [Serializable]
    public class LaunchSettings
    {
        public bool isMusicActive;
    }
}
