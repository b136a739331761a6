// Stand-in for Unity's rendering, animation and audio components: Camera (a plain orthographic
// mapping between screen and world), Renderer, SpriteRenderer, MeshRenderer,
// RenderSettings, GraphicsBuffer (a type only), Animator, ParticleSystem, AudioSource and
// AudioListener. Nothing is drawn or heard; each component keeps what is set on it and records
// what was played, so the code can read it back and tests can check it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera", else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera[] cams = FindObjectsOfType<Camera>();
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;

        /// <summary>Screen pixels to world: (0,0) is the bottom left, the camera's position the
        /// centre; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material material { get => mat ??= new Material { name = "Default-Material" }; set => mat = value; }
        public Material[] materials { get => new[] { material }; set => mat = value != null && value.Length > 0 ? value[0] : null; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; } = new Material { name = "Skybox" };
    }

    /// <summary>Type only: src has just `using static UnityEngine.GraphicsBuffer;`.</summary>
    public class GraphicsBuffer { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The state last passed to Play.</summary>
        public string LastPlayed { get; private set; }
        /// <summary>Every state passed to Play, in order.</summary>
        public readonly List<string> Played = new List<string>();
        /// <summary>Triggers set and not yet reset, in the order they were set.</summary>
        public readonly List<string> Triggers = new List<string>();
        public float speed { get; set; } = 1f;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { LastPlayed = stateName; Played.Add(stateName); }
        public void SetTrigger(string name) { if (!Triggers.Contains(name)) Triggers.Add(name); }
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public int PlayCount { get; private set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; PlayCount++; }
    }

    public class AudioBehaviour : Behaviour { }

    public class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        /// <summary>Every clip started by Play or PlayOneShot, in order (null when Play had no clip).</summary>
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public void Play() { Played.Add(clip); isPlaying = clip != null; isPaused = false; }
        public void Stop() { isPlaying = false; isPaused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
        public void UnPause() { if (isPaused) { isPlaying = true; isPaused = false; } }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Played.Add(clip);
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
        static AudioListener() { Engine.Resetting += () => { pause = false; volume = 1f; }; }
    }
}
