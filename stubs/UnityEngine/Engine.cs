// Stand-in for the Unity player loop. It keeps the live objects, calls the Unity messages by
// name (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, ...), runs
// coroutines and Invoke, advances Time, loads scenes through builders that the host or a test
// registers, and resets the whole stand-in world. Engine.Step(seconds) runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class InvokeEntry { public string method; public float due; public float repeat; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        /// <summary>Unity's build settings: the registered scenes' names by build index (LoadScene(int)).</summary>
        public static string[] BuildList = new string[0];
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "";
        internal static int ActiveSceneHandle = 1;
        internal static string pendingScene;
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static bool inFrame;

        /// <summary>Called once a frame after LateUpdate (DOTween, physics and UI stand-ins hook in here).</summary>
        public static event Action FrameEnd;
        /// <summary>Called each fixed step before FixedUpdate messages.</summary>
        public static event Action FixedStep;
        /// <summary>Raised by Reset so that each stand-in clears its own state.</summary>
        public static event Action Resetting;

        public const float FrameTime = 1f / 30f;

        /// <summary>Destroys everything and clears every stand-in's state: a fresh world.</summary>
        public static void Reset()
        {
            // Objects still referenced (a static instance) read as destroyed, as after a scene change.
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear();
            pendingDestroy.Clear();
            sceneBuilders.Clear();
            BuildList = new string[0];
            activeScene = "";
            ActiveSceneHandle = 1;
            pendingScene = null;
            operations.Clear();
            placed.Clear();
            Time.ResetClock();
            Resetting?.Invoke();
        }

        /// <summary>Registers the builder that adds a scene's root objects when that scene loads.</summary>
        public static void RegisterScene(string name, Action builder) => sceneBuilders[name] = builder;
        public static bool HasScene(string name) => sceneBuilders.ContainsKey(name);

        /// <summary>Runs frames until the given (unscaled) time has passed.</summary>
        public static void Step(float seconds, float frameTime = FrameTime)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
            for (int i = 0; i < frames; i++) Frame(frameTime);
        }

        /// <summary>Runs frames until the condition holds or the time runs out; returns the condition.</summary>
        public static bool StepUntil(Func<bool> condition, float maxSeconds, float frameTime = FrameTime)
        {
            for (float t = 0; t < maxSeconds && !condition(); t += frameTime) Frame(frameTime);
            return condition();
        }

        public static void Frame(float dt = FrameTime)
        {
            inFrame = true;
            try
            {
                Time.Advance(dt);
                foreach (var mb in Behaviours())
                    if (!mb.started) { mb.started = true; CallMessage(mb, "Start", null); }
                FixedStep?.Invoke();
                // FixedUpdate runs exactly once per frame, right after the FixedStep hook,
                // whatever the frame time; Unity runs it zero or more times per frame on its own
                // fixed timestep (0.02 s by default).
                foreach (var mb in Behaviours()) if (mb.started) CallMessage(mb, "FixedUpdate", null);
                foreach (var mb in Behaviours()) if (mb.started) CallMessage(mb, "Update", null);
                foreach (var mb in Running()) RunInvokes(mb);
                foreach (var mb in Running()) foreach (var co in mb.coroutines.ToList()) if (!co.finished) co.Tick();
                foreach (var mb in Running()) mb.coroutines.RemoveAll(c => c.finished);
                foreach (var mb in Behaviours()) if (mb.started) CallMessage(mb, "LateUpdate", null);
                FrameEnd?.Invoke();
                ProcessDestroys();
                foreach (var op in operations.ToList()) { op.Tick(); if (op.isDone) operations.Remove(op); }
                if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
            }
            finally { inFrame = false; }
        }

        /// <summary>Sends OnApplicationPause / OnApplicationFocus to every active behaviour.</summary>
        public static void SendApplicationPause(bool paused) { foreach (var mb in Behaviours()) CallMessage(mb, "OnApplicationPause", paused); }
        public static void SendApplicationFocus(bool focus) { foreach (var mb in Behaviours()) CallMessage(mb, "OnApplicationFocus", focus); }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(m => !m.destroyed);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(m => !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy);

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (var inv in mb.invokes.ToList())
            {
                if (Time.time + 1e-5f < inv.due || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else mb.invokes.Remove(inv);
                CallMessage(mb, inv.method, null);
            }
        }

        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed).ToList();

        internal static IEnumerable<T> FindAll<T>(bool includeInactive) where T : Object
        {
            foreach (GameObject g in LiveObjects())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                if (g is T tg) yield return tg;
                foreach (Component c in g.components.ToList())
                    if (!c.destroyed && c is T t && (includeInactive || !(c is Behaviour b) || b.enabled)) yield return t;
            }
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                CallMessage(mb, "Awake", null);
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            var all = new List<GameObject>();
            void Walk(GameObject g) { if (g != go && !g.activeSelf) return; all.Add(g); foreach (Transform t in g.transform.children.ToList()) Walk(t.gameObject); }
            Walk(go);
            foreach (GameObject g in all)
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    if (nowActive) Wake(mb);
                    else
                    {
                        foreach (var co in mb.coroutines) co.finished = true;
                        mb.coroutines.Clear();
                        if (mb.awoken && mb.enabled) CallMessage(mb, "OnDisable", null);
                    }
                }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            // Outside a frame, a zero-delay Destroy takes effect at once, as DestroyImmediate
            // would; Unity always puts off Destroy until after the current Update loop.
            if (delay <= 0 && !inFrame) { DestroyNow(obj); return; }
            pendingDestroy.Add((obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            var due = pendingDestroy.Where(p => p.due <= Time.time + 1e-5f).ToList();
            pendingDestroy.RemoveAll(p => due.Contains(p));
            foreach (var p in due) DestroyNow(p.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToList())
                {
                    if (c is MonoBehaviour mb && mb.awoken)
                    {
                        if (active && mb.enabled) CallMessage(mb, "OnDisable", null);
                        CallMessage(mb, "OnDestroy", null);
                        mb.coroutines.Clear();
                    }
                    c.destroyed = true;
                }
                go.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Transform) DestroyNow(((Transform)obj).gameObject);
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.gameObject.activeInHierarchy && mb.enabled) CallMessage(mb, "OnDisable", null);
                    CallMessage(mb, "OnDestroy", null);
                    mb.coroutines.Clear();
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) break;
            }
            return methodCache[(type, name)] = m;
        }

        /// <summary>Calls a Unity message by name (public or private), with or without its argument.
        /// An exception is logged as Unity logs it, and the loop goes on.</summary>
        public static bool CallMessage(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) };
            try
            {
                object result = m.Invoke(target, args);
                // Only these three messages start a returned IEnumerator as a coroutine, and any
                // other message's enumerator is never run; Unity also runs, for example,
                // OnCollisionEnter as a coroutine when it yields.
                if (result is IEnumerator e && (name == "Start" || name == "OnMouseDown" || name == "OnMouseUp")) target.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
            return true;
        }

        static object ConvertArg(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg)) return arg;
            if (arg is string s)
            {
                if (type == typeof(int)) return int.Parse(s);
                if (type == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(bool)) return bool.Parse(s);
            }
            return Convert.ChangeType(arg, type);
        }

        // ---- Scenes ----
        internal static void RequestLoad(string name, AsyncOperation op)
        {
            if (!sceneBuilders.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            if (op != null) op.sceneToLoad = name; else pendingScene = name;
        }

        internal static void LoadNow(string name)
        {
            foreach (GameObject go in LiveObjects())
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            pendingDestroy.RemoveAll(p => p.obj.destroyed);
            ActiveSceneHandle++;
            activeScene = name;
            Time.LevelLoaded();
            placed.Clear();
            sceneBuilders[name]();
            placed.Clear();
            SceneManager.RaiseLoaded(new Scene(ActiveSceneHandle), LoadSceneMode.Single);
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return (Object)CloneAsset(original);
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(srcGo, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component src && !(src is Transform)) RemapFields((Component)pair.Value, src, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            copy.name = srcGo.name + "(Clone)";
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return original is GameObject ? copy : map[original];
        }

        static object CloneAsset(Object o)
        {
            // This is a shallow field copy, so reference fields such as a Material's float table
            // stay shared with the original; Unity's Instantiate gives the copied asset its own
            // data.
            var m = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            var c = (Object)m.Invoke(o, null);
            c.name = o.name + "(Clone)";
            return c;
        }

        static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform srt) { go.AddComponentInternal(typeof(RectTransform)); ((RectTransform)go.transform).sizeDelta = srt.sizeDelta; }
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var m = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
                // Every field is copied, serialized or not; Unity's Instantiate copies only
                // serialized fields, so an unserialized private field there starts from its
                // initializer.
                var copy = (Component)m.Invoke(c, null);
                copy.gameObject = go;
                copy.NewId();
                if (copy is MonoBehaviour mb) ResetBehaviour(mb);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyHierarchy(child.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void ResetBehaviour(MonoBehaviour mb)
        {
            foreach (var f in new[] { "coroutines", "invokes" })
            {
                FieldInfo fi = typeof(MonoBehaviour).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic);
                fi.SetValue(mb, Activator.CreateInstance(fi.FieldType));
            }
            mb.awoken = false; mb.started = false;
        }

        static void RemapFields(Component copy, Component src, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    // Only object references, UnityEvents, generic lists and arrays of Unity
                    // objects get new values; any other reference field, such as a nested
                    // serializable class or an array of plain values, stays shared with the
                    // original, whereas Unity gives the copy its own.
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(copy, mapped);
                    else if (v is Events.UnityEventBase e) f.SetValue(copy, e.Copy());
                    else if (v is IList list && !(v is Array) && f.FieldType.IsGenericType)
                    {
                        var newList = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) newList.Add(item is Object io && map.TryGetValue(io, out var m2) ? m2 : item);
                        f.SetValue(copy, newList);
                    }
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var newArr = (Array)arr.Clone();
                        for (int i = 0; i < arr.Length; i++) if (arr.GetValue(i) is Object ao && map.TryGetValue(ao, out var m3)) newArr.SetValue(m3, i);
                        f.SetValue(copy, newArr);
                    }
                }
        }

        // ---- Scene objects as a saved scene holds them ----
        static readonly Dictionary<Type, Object> placed = new Dictionary<Type, Object>();

        /// <summary>Adds a GameObject holding T as a saved scene would hold it: serialized fields
        /// (public or [SerializeField]) get Unity's defaults, and each object reference gets a blank
        /// object of its type: a text, image, button or plain GameObject one of its own per field,
        /// any other one shared per type within the scene being built.</summary>
        public static T Place<T>(string name = null) where T : Component => (T)Place(typeof(T), name);

        public static Component Place(Type type, string name = null)
        {
            if (placed.TryGetValue(type, out var existing) && existing) return (Component)existing;
            var go = new GameObject(name ?? type.Name);
            go.activeSelfFlag = false;
            Component c = go.AddComponentInternal(type);
            go.AddRequired(type);
            placed[type] = c;
            FillSerialized(c, 0);
            go.activeSelfFlag = true;
            ActiveChanged(go, true);
            return c;
        }

        static object BlankOf(Type type, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                bool shared = !typeof(UI.Graphic).IsAssignableFrom(type) && type != typeof(UI.Button);
                if (shared && placed.TryGetValue(type, out var p) && p) return p;
                var go = new GameObject(type.Name);
                go.activeSelfFlag = false;
                Component c = type == typeof(Transform) ? go.transform : type == typeof(RectTransform) ? go.AddComponentInternal(type) : go.AddComponentInternal(type);
                go.AddRequired(type);
                if (shared) placed[type] = c;
                if (depth < 4) FillSerialized(c, depth + 1);
                go.activeSelfFlag = true;
                ActiveChanged(go, true);
                return c;
            }
            if (type == typeof(GameObject)) return new GameObject("GameObject");
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                if (placed.TryGetValue(type, out var p) && p) return p;
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = type.Name;
                placed[type] = o;
                return o;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object o = Activator.CreateInstance(type);
                if (depth < 4) FillSerialized(o, depth + 1);
                return o;
            }
            return null;
        }

        static void FillSerialized(object target, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    bool serialized = (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField));
                    if (!serialized || f.GetValue(target) != null) continue;
                    object blank = BlankOf(f.FieldType, depth);
                    if (blank != null) f.SetValue(target, blank);
                }
        }
    }
}
