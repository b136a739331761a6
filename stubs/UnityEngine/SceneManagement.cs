// Stand-in for UnityEngine.SceneManagement: engine scenes are not written; loading a scene
// destroys what is not kept with DontDestroyOnLoad and runs the builder that the host or a test
// registered for that name (Engine.RegisterScene), then raises sceneLoaded. A build index names
// the scene at that place in Engine.BuildList.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        public string name => handle == Engine.ActiveSceneHandle ? Engine.activeScene : "";
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        static SceneManager() { Engine.Resetting += () => sceneLoaded = null; }

        public static Scene GetActiveScene() => new Scene(Engine.ActiveSceneHandle);
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName, null);
        public static void LoadScene(int index) => LoadScene(NameAt(index));
        public static AsyncOperation LoadSceneAsync(int index) => LoadSceneAsync(NameAt(index));
        static string NameAt(int index) => index >= 0 && index < Engine.BuildList.Length ? Engine.BuildList[index] : "build index " + index;
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Engine.HasScene(sceneName)) { Engine.RequestLoad(sceneName, null); return null; }
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneName, op);
            return op;
        }
        internal static void RaiseLoaded(Scene s, LoadSceneMode m) => sceneLoaded?.Invoke(s, m);
    }
}
