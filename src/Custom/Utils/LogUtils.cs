/*
 * Static wrappers join their string parts with no separator and pass them to Unity's Debug log;
 * LogObject adds a reflection listing of an object's public members.
 */
using System.Linq;
using UnityEngine;

namespace Custom.Utils
{
    public class LogUtils
    {
        public static void Log(params string[] logMsgs)
        {
            Debug.Log(string.Join("", logMsgs));
        }

        public static void LogWarning(params string[] logMsgs)
        {
            Debug.LogWarning(string.Join("", logMsgs));
        }

        public static void LogError(params string[] logMsgs)
        {
            Debug.LogError(string.Join("", logMsgs));
        }

        public static void LogException(params string[] logMsgs)
        {
            // The text becomes the message of an Exception created here and never thrown, so it
            // logs at exception severity.
            Debug.LogException(new System.Exception(string.Join("", logMsgs)));
        }

        /// <summary>
        /// Logs the public fields and properties of obj's runtime type as name=value.
        /// </summary>
        public static void LogObject<T>(T obj)
        {
            var fields = obj.GetType().GetFields();
            Debug.Log("Obj Fields : " + string.Join(" ,", fields.Select(x => x.Name + "=" + x.GetValue(obj))));

            // Indexers are skipped because reading them needs index arguments; a getter that
            // throws still makes the whole call throw.
            var props = obj.GetType().GetProperties().Where(x => x.GetIndexParameters().Length == 0);
            Debug.Log("Obj Properties : " + string.Join(" ,", props.Select(x => x.Name + "=" + x.GetValue(obj))));
        }
    }
}
