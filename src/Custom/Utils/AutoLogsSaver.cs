/*
 * Formats Unity log messages with local time, type, text and stack trace into a file writer;
 * stopping detaches the callback, writes an exit line and disposes the writer.
 */
using System;
using UnityEngine;

namespace Custom.Utils
{
    public class AutoLogsSaver{

        private FileWriterUtil fileWriter;

        public void StopSavingLogs()
        {
            // With no writer set, stopping does nothing.
            if (fileWriter != null)
            {
                Application.logMessageReceived -= LogCallback;

                fileWriter.WriteLine($"App exiting at -> {DateTime.Now}");
                fileWriter.Dispose();
            }
        }

        private void LogCallback(string logString, string stackTrace, LogType type)
        {
            if (fileWriter != null)
            {
                fileWriter.WriteLine($"{DateTime.Now} > {type}\n{logString}\n{stackTrace}");
            }
        }

    }
}
