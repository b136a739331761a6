// Stand-in for Unity's assets. Missing art (Sprite, Texture2D, AudioClip, Font, Material, Mesh)
// is a blank placeholder object; TextAsset holds its text; ScriptableObject is created by
// CreateInstance; AssetBundle and WWW read a local file.
using System;
using System.IO;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t) => (ScriptableObject)Activator.CreateInstance(t, true);
    }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }
        public string text => content;
        public override string ToString() => content;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? "" };
    }

    public class Font : Object { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
        public Material() { }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0;
    }

    public class Mesh : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Each clip lasts one second unless a test sets length, which is writable here; Unity's
        /// AudioClip.length is read-only and comes from the clip's audio data.
        /// </summary>
        public float length { get; set; } = 1f;
    }

    public class AssetBundle : Object
    {
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest(path);
        /// <summary>
        /// Any existing file opens as an empty bundle named after the file, with nothing read from
        /// it; Unity reads the archive and gives null for a file that is not an asset bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; }
        internal AssetBundleCreateRequest(string path)
        {
            assetBundle = AssetBundle.LoadFromFile(path);
            if (assetBundle == null) Debug.LogError("Unable to open archive file: " + path);
        }
    }

    /// <summary>Obsolete WWW: here it reads a local file (path or file:// URL). As in the engine,
    /// it is done from the next frame on, and error and bytes are empty until then.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly int frame = Time.frameCount;
        readonly string fileError;
        readonly byte[] fileBytes = new byte[0];
        public string url { get; }
        bool isDone => Time.frameCount > frame;
        public string error => isDone ? fileError : null;
        public byte[] bytes => isDone ? fileBytes : new byte[0];
        public WWW(string url)
        {
            this.url = url;
            // Any URL is read as a local path, so an http address ends with a file error; Unity's
            // WWW downloads it over the network.
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) fileBytes = File.ReadAllBytes(path);
            else fileError = "Couldn't open file " + path;
        }
        public override bool keepWaiting => !isDone;
        public void Dispose() { }
    }
}
