using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// Log folders: files are written in the working folder and moved to the destination folder
    /// for the platform to collect.
    /// </summary>
    [Serializable]
    public class LogsInfo
    {
        public string workingPath;
        public string destinationPath;
    }

    public enum LogSupportType
    {
        Text,
        CSV,
        Both
    }
}
