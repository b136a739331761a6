using System.IO;
using UnityEngine;

namespace Games.BharatRun
{
    public static class DebugX
    {
        /// <summary>
        /// Logs that outlive the Unity console: each line is also kept in DebugX.log under
        /// persistentDataPath.
        /// </summary>
        public static class Logger
        {
            public static void LogErrorUsingFile(string tag, string message)
            {
                Debug.LogError(tag + ": " + message);
                File.AppendAllText(Path.Combine(Application.persistentDataPath, "DebugX.log"), tag + ": " + message + "\n");
            }
        }
    }
}
