// Stand-in for the Unity engine: input, time, logging, scenes, resources, and the parts (sound,
// particles, animation, cameras, colliders, textures, shaders) that hold their state only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    /// <summary>The host sets what is held; Down and Up are the frames where a held state changes.</summary>
    public static class Input
    {
        static Dictionary<string, float> held = new Dictionary<string, float>(), before = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static void Set(IDictionary<string, float> values) { held = new Dictionary<string, float>(values); }

        internal static void EndFrame() { before = held; }

        static float Value(Dictionary<string, float> values, string name)
        {
            float v;
            return values.TryGetValue(name, out v) ? v : 0f;
        }

        public static float GetAxis(string axisName) { return Value(held, axisName); }
        public static bool GetButton(string buttonName) { return Value(held, buttonName) != 0; }
        public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && Value(before, buttonName) == 0; }
        public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && Value(before, buttonName) != 0; }
        public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 in this stub, so every frame is the same length; Unity reports each
        /// frame's real duration.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Engine.LoadedLevel = index;
            Engine.Write("LoadLevel " + index);
        }

        public static void Quit()
        {
            Engine.QuitAsked = true;
            Engine.Write("Quit");
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's registration of a prefab under its path.</summary>
        public static void Register(string path, GameObject prefab) { assets[path] = Engine.Asset(prefab); }

        public static Object Load(string path)
        {
            Object o;
            return assets.TryGetValue(path, out o) ? o : null;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 here, unlike Unity, which reports the actual window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    public static class GUI
    {
        /// <summary>
        /// Only records the text in Engine.Labels and draws nothing.
        /// </summary>
        public static void Label(Rect position, string text) { Engine.Labels.Add(string.Format("({0}, {1}) {2}", position.x, position.y, text)); }
        public static void Label(Rect position, Texture image) { Label(position, "[" + (image == null ? "no texture" : image.name) + "]"); }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get; set; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>How many times PlayOneShot was called.</summary>
        public int oneShots { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that does not loop; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// The clip is ignored and only counted; Unity plays it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { oneShots++; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float emissionRate;
        public float startSpeed;
        public float gravityModifier;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip playing, or null.</summary>
        public string playing { get; private set; }
        public bool isPlaying { get { return playing != null; } }

        public bool Play(string animation)
        {
            playing = animation;
            // Always returns true, even for an unknown clip name, whereas Unity returns false when
            // there is no such clip.
            return true;
        }

        public void Stop() { playing = null; }
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Scene().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        /// <summary>Orthographic: the screen's height spans twice orthographicSize; z is the distance along the view.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Quaternion r = transform.rotation;
            return transform.position + r * new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Center { get { return transform.position; } }
        internal virtual Vector3 Extents { get { return Vector3.zero; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = Center - other.Center, e = Extents + other.Extents;
            return Mathf.Abs(d.x) < e.x && Mathf.Abs(d.y) < e.y && Mathf.Abs(d.z) < e.z;
        }

        /// <summary>Where the ray from a point along a direction enters the box, or -1.</summary>
        internal float Hit(Vector3 from, Vector3 dir)
        {
            float near = float.MinValue, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float lo = Center[i] - Extents[i] - from[i], hi = Center[i] + Extents[i] - from[i];
                if (Mathf.Abs(dir[i]) < 1e-6f)
                {
                    if (lo > 0 || hi < 0) return -1;
                    continue;
                }
                float a = lo / dir[i], b = hi / dir[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && far >= 0 ? Math.Max(near, 0) : -1;
        }
    }

    /// <summary>Its world box is the axis-aligned box around the turned, scaled one.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Center { get { return transform.TransformPoint(center); } }

        internal override Vector3 Extents
        {
            get
            {
                Vector3 h = Vector3.Scale(size, transform.lossyScale) / 2;
                Quaternion r = transform.rotation;
                Vector3 a = r * new Vector3(h.x, 0, 0), b = r * new Vector3(0, h.y, 0), c = r * new Vector3(0, 0, h.z);
                return new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
            }
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        public bool isSupported = true;
    }

    public class Material : Object
    {
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    /// <summary>Its value stays within 0 to 1.</summary>
    public class Slider : MonoBehaviour
    {
        private float _value;
        public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
