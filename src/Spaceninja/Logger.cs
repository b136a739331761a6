using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Game-state messages: to the console with the object they concern, and to the game's log.
    /// </summary>
    public static class Logger
    {
        public static void Log(string logType, string message, Object context)
        {
            Debug.Log(message, context);
            new GameService().LogsCtrl.WriteLog(logType, message);
        }
    }
}
