using System;
using System.IO;
using UnityEngine;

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

        /// <summary>
        /// The folders under persistentDataPath, when the platform sends none.
        /// </summary>
        public static LogsInfo Default()
        {
            return new LogsInfo { workingPath = Path.Combine(Application.persistentDataPath, "Logs"), destinationPath = Path.Combine(Application.persistentDataPath, "LogsToUpload") };
        }
    }

    public enum LogSupportType
    {
        Text,
        CSV,
        Both
    }
}
