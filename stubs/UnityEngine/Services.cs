// Stand-in for Unity's static services: Time (a clock the loop drives), PlayerPrefs (in memory),
// Debug (raises Application.logMessageReceived), Application (platform Android, Quit recorded),
// SystemInfo, Screen, Input (state set by the host or a test), Resources (the Resources folders
// beside the program), JsonUtility (Newtonsoft.Json with Unity's rules) and the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// realtimeSinceStartup here is the loop's unscaled clock, so it moves only when the loop
        /// advances it; Unity's reads the real time elapsed since the player started, even while
        /// frames stall.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        /// <summary>
        /// smoothDeltaTime is simply this frame's deltaTime in this stub, whereas Unity's is
        /// smoothed over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        static float levelLoadTime;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void LevelLoaded() => levelLoadTime = time;
        internal static void ResetClock() { time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0; timeScale = 1; frameCount = 0; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static PlayerPrefs() { Engine.Resetting += values.Clear; }
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value ?? "";
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        /// <summary>
        /// Save does nothing here and values live only in memory until the engine resets them;
        /// Unity's Save writes the modified preferences to disk.
        /// </summary>
        public static void Save() { }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    class UnityLogger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new UnityLogger();
        /// <summary>Every log line, for the host and the tests.</summary>
        public static readonly List<(LogType type, string message)> Lines = new List<(LogType, string)>();
        /// <summary>Set by the host to echo log lines.</summary>
        public static Action<LogType, string> Echo;
        static Debug() { Engine.Resetting += Lines.Clear; }

        static void Write(LogType type, object message, string stack = "")
        {
            if (!unityLogger.logEnabled) return;
            string text = message?.ToString() ?? "Null";
            Lines.Add((type, text));
            Echo?.Invoke(type, text);
            Application.RaiseLog(text, stack, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored here; Unity keeps it with the message so that selecting
        /// the message in the Editor console highlights that object.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Afrikaans = 0, Arabic = 1, Chinese = 6, English = 10, French = 14, German = 15, Hindi = 41, Japanese = 22, Spanish = 34, Unknown = 42 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        /// <summary>
        /// The platform is fixed at Android and isEditor at false in this stub, while Unity reports
        /// the platform the player is actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        /// <summary>Set by the host (a folder on this machine).</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "games-persistent");
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// targetFrameRate is only stored here; in Unity, setting it limits how often frames run.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        public static string identifier { get; set; } = "com.games.unity";
        /// <summary>How many times the code called Quit (the host stops on it).</summary>
        public static int QuitCount { get; private set; }
        public static event Action Quitting;
        static Application() { Engine.Resetting += () => { QuitCount = 0; logMessageReceived = null; logMessageReceivedThreaded = null; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }; }

        /// <summary>
        /// Quit only counts the call and raises Quitting here, while Unity's Application.Quit shuts
        /// the player down (and is ignored in the Editor).
        /// </summary>
        public static void Quit() { QuitCount++; Quitting?.Invoke(); }
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        internal static void RaiseLog(string text, string stack, LogType type)
        {
            logMessageReceived?.Invoke(text, stack, type);
            logMessageReceivedThreaded?.Invoke(text, stack, type);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed model string, where Unity returns the model of the device it runs on.
        /// </summary>
        public static string deviceModel => "Stand-in Android device";
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        static Rect? m_SafeArea;
        /// <summary>The whole screen unless a test sets a smaller area (a notch).</summary>
        public static Rect safeArea { get => m_SafeArea ?? new Rect(0, 0, width, height); set => m_SafeArea = value; }
        static Screen() { Engine.Resetting += () => m_SafeArea = null; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324
    }

    /// <summary>Input state that the host or a test sets; a key press and a mouse "down" or "up" hold for the next frame only.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static int stampFrame = -1;
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool touchSupported { get; set; } = true;
        public static bool multiTouchEnabled { get; set; } = true;

        static Input()
        {
            Engine.FrameEnd += ClearEdges;
            Engine.Resetting += () => { ClearEdges(); Array.Clear(mouseHeld, 0, 3); touches = new Touch[0]; mousePosition = Vector3.zero; };
        }
        static void ClearEdges()
        {
            if (stampFrame > Time.frameCount) return;
            down.Clear(); Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
        }

        public static void PressKey(KeyCode k) { down.Add(k); stampFrame = Time.frameCount + 1; }
        public static void PressMouse(int button, Vector3 position) { mousePosition = position; mouseHeld[button] = mouseDown[button] = true; stampFrame = Time.frameCount + 1; }
        public static void ReleaseMouse(int button, Vector3 position) { mousePosition = position; mouseHeld[button] = false; mouseUp[button] = true; stampFrame = Time.frameCount + 1; }

        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetMouseButtonDown(int b) => mouseDown[b];
        public static bool GetMouseButtonUp(int b) => mouseUp[b];
        public static bool GetMouseButton(int b) => mouseHeld[b];
        public static Touch GetTouch(int i) => touches[i];
    }

    public class Gyroscope { }

    public static class Resources
    {
        /// <summary>The Resources folder beside the program (data files shipped with the code).</summary>
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            // Components and GameObjects always load as null here, even when a file exists, while
            // Unity loads prefabs stored under Resources.
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
            if (type.IsAbstract) return null;
            // Any other concrete type gives a new blank object named after the last part of the
            // path, whether or not a file is there; Unity returns null for a path with no asset.
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = Path.GetFileName(path);
            return placeholder;
        }
    }

    /// <summary>Unity's JsonUtility: public and [SerializeField] fields, no properties, nested
    /// [Serializable] objects created even when the JSON leaves them out.</summary>
    public static class JsonUtility
    {
        class UnityContract : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t) =>
                t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                    .Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                JsonProperty p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
            protected override JsonObjectContract CreateObjectContract(Type t)
            {
                JsonObjectContract c = base.CreateObjectContract(t);
                c.MemberSerialization = MemberSerialization.Fields;
                return c;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContract(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            Culture = CultureInfo.InvariantCulture,
        };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            FillNested(obj, 0, true);
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            object o = JsonConvert.DeserializeObject(json, type, settings);
            if (o != null) FillNested(o, 0, false);
            return o;
        }
        public static void FromJsonOverwrite(string json, object target) { JsonConvert.PopulateObject(json, target, settings); FillNested(target, 0, false); }

        static void FillNested(object o, int depth, bool strings)
        {
            if (o == null || depth > 8) return;
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly) continue;
                Type t = f.FieldType;
                object v = f.GetValue(o);
                if (v == null)
                {
                    if (strings && t == typeof(string)) f.SetValue(o, "");
                    else if (t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(o, v = Activator.CreateInstance(t));
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                    else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                }
                if (v != null && t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)) FillNested(v, depth + 1, strings);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
}
