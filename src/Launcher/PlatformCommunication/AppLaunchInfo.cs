/*
 * Describes the platform's launch message: the game, its settings, subscription, tournament and
 * log details.
 */
using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The platform's app-launch data (appLaunchData), read by ReceivedMsgCtrl.HandleLaunchData.
    /// </summary>
    [Serializable]
    public class AppLaunchInfo
    {
        /// <summary>
        /// Starts non-null, as settings does; tournamentInfo and logsInfo start null.
        /// </summary>
        public GameInfo gameInfo = new GameInfo();
        public LaunchSettings settings = new LaunchSettings();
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
