/*
 * Forwards every Unity log message to a delegate supplied by the caller, passing type, text and
 * stack trace, from construction until StopSavingLogs.
 */
using System;
using UnityEngine;
using Launcher.PlatformCommunication;

namespace Custom.Utils
{
    public class DebugLogsCatcher{

        private Action<LogType, string, string> logWriteMethod;
        private LogSupportType logSupportType;

        public DebugLogsCatcher(Action<LogType, string, string> logWriteMethod, LogSupportType logSupportType)
        {
            this.logWriteMethod = logWriteMethod;
            this.logSupportType = logSupportType;
            // Messages flow as soon as the object exists, and the static log event keeps the
            // instance reachable until StopSavingLogs detaches it.
            Application.logMessageReceived += LogCallback;
        }

        public void StopSavingLogs()
        {
            if (logWriteMethod != null)
            {
                Application.logMessageReceived -= LogCallback;
                // Clearing the delegate makes a second StopSavingLogs call do nothing.
                logWriteMethod = null;
            }
        }

        private void LogCallback(string logString, string stackTrace, LogType type)
        {
            if (logWriteMethod != null)
            {
                logWriteMethod(type, logString, stackTrace);
            }
        }

    }
}
