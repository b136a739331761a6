using System.Linq;
using UnityEngine;

namespace Custom.Utils
{
    public class LogUtils
    {
        /// <summary>
        /// Parts are joined with no separator, so callers must add their own spaces.
        /// </summary>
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
            // The joined text becomes the message of an exception that is never thrown, and goes
            // out on Unity's exception log path.
            Debug.LogException(new System.Exception(string.Join("", logMsgs)));
        }

        /// <summary>
        /// Uses the compile-time T, not the runtime type, and logs only public member names, not
        /// their values.
        /// </summary>
        public static void LogObject<T>(T obj)
        {
            var fields = typeof(T).GetFields();
            Debug.Log("Obj Fields : " + string.Join(" ,", fields.Select(x => x.Name)));

            var props = typeof(T).GetProperties();
            Debug.Log("Obj Properties : " + string.Join(" ,", props.Select(x => x.Name)));
        }
    }
}
