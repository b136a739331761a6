// Stand-in for the Android platform app and Unity's JNI bridge (AndroidJavaClass,
// AndroidJavaObject, AndroidJavaRunnable). currentActivity is the platform app:
// Call("onMsgFromUnity", json) appends to its outbox, runOnUiThread runs the runnable,
// Toast.makeText(...).show() records the toast, getIntent().getStringExtra(key) returns the
// extras that the host set. AndroidPlatform.UnitySendMessage is the platform's way into Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>The platform app's side: what Unity sent it, and the way it sends messages in.</summary>
    public static class AndroidPlatform
    {
        public static readonly List<string> Outbox = new List<string>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public static Action<string> OnMessage;
        public static Action<string> OnToast;
        static AndroidPlatform() { Engine.Resetting += () => { Outbox.Clear(); Toasts.Clear(); Extras.Clear(); }; }

        /// <summary>UnityPlayer.UnitySendMessage: finds the GameObject by name and calls the method
        /// on each of its scripts, with the string argument.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string argument)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) { Debug.LogWarning("UnitySendMessage: no object named " + objectName); return; }
            bool any = false;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                var m = Engine.FindMethod(mb.GetType(), methodName);
                if (m == null) continue;
                any = true;
                Engine.CallMessage(mb, methodName, m.GetParameters().Length == 0 ? null : argument ?? "");
            }
            if (!any) Debug.LogWarning("UnitySendMessage: " + objectName + " has no method " + methodName);
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly object value;
        internal AndroidJavaObject(string className, object value, bool _) { this.className = className; this.value = value; }

        public void Call(string method, params object[] args) => Invoke(method, args);
        public T Call<T>(string method, params object[] args) => (T)Invoke(method, args);
        /// <summary>
        /// Dispose does nothing in this stub; Unity's releases the Java reference.
        /// </summary>
        public void Dispose() { }

        protected virtual object Invoke(string method, object[] args)
        {
            switch (className + "." + method)
            {
                case "activity.onMsgFromUnity":
                    string msg = (string)args[0];
                    AndroidPlatform.Outbox.Add(msg);
                    AndroidPlatform.OnMessage?.Invoke(msg);
                    return null;
                // Runs the runnable at once on the calling thread, unlike a device, where
                // runOnUiThread hands it to the Android UI thread rather than Unity's.
                case "activity.runOnUiThread":
                    ((AndroidJavaRunnable)args[0])();
                    return null;
                case "activity.getApplicationContext": return new AndroidJavaObject("context", null, true);
                case "activity.getIntent": return new AndroidJavaObject("intent", null, true);
                case "intent.getStringExtra":
                    return AndroidPlatform.Extras.TryGetValue((string)args[0], out string v) ? v : null;
                case "toast.show":
                    AndroidPlatform.Toasts.Add((string)value);
                    AndroidPlatform.OnToast?.Invoke((string)value);
                    return null;
                // setGravity is ignored in this stub; on a device it places the toast.
                case "toast.setGravity": return null;
            }
            // An unknown method throws InvalidOperationException here, where Unity raises
            // AndroidJavaException.
            throw new InvalidOperationException("The platform stand-in has no method " + className + "." + method);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null, true) { }

        public T GetStatic<T>(string field)
        {
            object v = (className + "." + field) switch
            {
                "com.unity3d.player.UnityPlayer.currentActivity" => new AndroidJavaObject("activity", null, true),
                "android.widget.Toast.LENGTH_SHORT" => 0,
                "android.widget.Toast.LENGTH_LONG" => 1,
                _ => throw new InvalidOperationException("The platform stand-in has no field " + className + "." + field),
            };
            return (T)v;
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            switch (className + "." + method)
            {
                case "android.widget.Toast.makeText": return (T)(object)new AndroidJavaObject("toast", args[1]?.ToString(), true);
                case "com.unity3d.player.UnityPlayer.UnitySendMessage":
                    AndroidPlatform.UnitySendMessage((string)args[0], (string)args[1], (string)args[2]);
                    return default;
                // The root check answers as a device that is not rooted.
                case "com.android.vending.license.ApplicationLicenseVerifier.isRooted": return (T)(object)false;
            }
            throw new InvalidOperationException("The platform stand-in has no method " + className + "." + method);
        }
    }
}
