// Stand-in for the Unity engine (UnityEngine): value types, time, input, logging, resources,
// application, random, animator, audio, sprites and 2D trigger boxes. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return $"({x:0.##}, {y:0.##})"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Equal when the squared distance is under 1e-9, a tolerance of about 3.2e-5, where
        /// Unity's is 1e-5.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).SqrMagnitude < 1e-9f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        float SqrMagnitude { get { return x * x + y * y + z * z; } }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        public static Quaternion Euler(float ex, float ey, float ez) {
            // Unity applies z, then x, then y.
            Quaternion qx = Axis(1, 0, 0, ex), qy = Axis(0, 1, 0, ey), qz = Axis(0, 0, 1, ez);
            return qy * qx * qz;
        }
        static Quaternion Axis(float ax, float ay, float az, float degrees) {
            double h = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
        public static Vector3 operator *(Quaternion q, Vector3 v) {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public override string ToString() { return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"; }
    }

    public enum KeyCode { A, C, D, G, S, T, X, Z, F6, Equals, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow }
    public enum TextAnchor { UpperCenter, MiddleCenter }
    public enum AnimatorControllerParameterType { Trigger }

    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        /// <summary>
        /// Fixed at Unity's default of 0.02 seconds; Unity lets a script set it.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get { return Engine.Now; } }
    }

    /// <summary>The host holds buttons and keys for one frame; "Down" is true only in that frame.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> buttons = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, (string, float)> keyButtons = new Dictionary<KeyCode, (string, float)> {
            { KeyCode.LeftArrow, ("Horizontal", -1) }, { KeyCode.RightArrow, ("Horizontal", 1) },
            { KeyCode.Z, ("Confirm", 1) }, { KeyCode.X, ("Back", 1) }, { KeyCode.C, ("Cycle", 1) },
            { KeyCode.T, ("Taunt", 1) }, { KeyCode.Escape, ("Options", 1) },
        };

        public static void HoldButton(string name, float axis) { buttons[name] = axis; }
        public static void HoldKey(KeyCode key) {
            keys.Add(key);
            if (keyButtons.TryGetValue(key, out var b)) HoldButton(b.Item1, b.Item2);
        }
        internal static void EndFrame() { buttons.Clear(); keys.Clear(); }

        public static bool GetButtonDown(string name) { return buttons.ContainsKey(name); }
        /// <summary>
        /// The same test as GetButtonDown, as a button is held for one frame only; in Unity
        /// GetButton stays true for as long as it is held.
        /// </summary>
        public static bool GetButton(string name) { return buttons.ContainsKey(name); }
        /// <summary>
        /// Gives the held value at once, as Unity's GetAxisRaw does, where GetAxis eases toward it.
        /// </summary>
        public static float GetAxis(string name) { return buttons.TryGetValue(name, out float v) ? v : 0f; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    /// <summary>Prefabs the host registered; any other path under Sprites/ loads a blank placeholder sprite named after it.</summary>
    public static class Resources
    {
        public static Object Load(string path) {
            Object found = Engine.LoadResource(path);
            // Logs an error on a missing path, where Unity returns null silently.
            if (found == null) Debug.LogError("Resources.Load: nothing at " + path);
            return found;
        }
        public static T Load<T>(string path) where T : Object {
            // Any path asked for as a Sprite gives a new blank sprite, whether or not anything is
            // there, where Unity returns null for a missing asset.
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) } as T;
            return Load(path) as T;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        public static string loadedLevelName { get { return Engine.SceneName(Engine.LoadedLevel); } }
        public static string persistentDataPath { get { return Engine.DataPath; } }
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { Console.WriteLine("[Application.Quit]"); Engine.Quit(); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Kept only in memory for this run, where Unity stores the value on disk.
        /// </summary>
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Screen
    {
        public static void SetResolution(int w, int h, bool fullscreen) { }
    }

    public static class Random
    {
        static System.Random source = new System.Random();
        public static void InitState(int seed) { source = new System.Random(seed); }
        public static float value { get { return (float)source.NextDouble(); } }
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Coroutine { }
    public class Canvas : Behaviour { }
    public class Camera : Behaviour { }
    public class Rigidbody2D : Component { public bool isKinematic; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    /// <summary>An animation event the host registers: after `time` seconds of the triggered state, `function` runs on the object.</summary>
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public object parameter;
    }

    /// <summary>Records triggers; a trigger starts the state of that name and fires its registered animation events.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggered = new List<string>();
        public readonly Dictionary<string, List<AnimationEvent>> events = new Dictionary<string, List<AnimationEvent>>();
        public string state = "";
        int play;

        public AnimatorControllerParameter[] parameters { get; set; } = new AnimatorControllerParameter[0];

        public void SetTrigger(string name) {
            triggered.Add(name);
            state = name;
            if (!events.TryGetValue(name, out var list)) return;
            int run = ++play;
            foreach (AnimationEvent e in list)
                Engine.Later(e.time, () => {
                    if (run != play || destroyed || !gameObject.activeInHierarchy) return;
                    foreach (Component c in gameObject.components.ToArray())
                        if (c is MonoBehaviour) Engine.Call(c, e.functionName, e.parameter);
                });
        }
        /// <summary>
        /// An empty body, unlike Unity, which clears a trigger that is set; here SetTrigger has
        /// already acted.
        /// </summary>
        public void ResetTrigger(string name) { }
        public void Stop() { play++; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// A clip that does not loop reports isPlaying false at once, where Unity keeps it true
        /// until the clip ends.
        /// </summary>
        public void Play() { isPlaying = loop; Console.WriteLine("[audio] play " + (clip == null ? "?" : clip.name) + (loop ? " (music)" : "")); }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component { public int sortingOrder { get; set; } }
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    /// <summary>An axis-aligned box; overlapping boxes fire OnTriggerEnter2D/Stay2D/Exit2D on both objects.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal bool Overlaps(BoxCollider2D o) {
            Vector3 a = Centre(), b = o.Centre();
            // Ignores the transform's scale and the box's own rotation (only the offset turns),
            // where Unity scales and rotates the box with its transform.
            return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
        }
        Vector3 Centre() { return transform.position + transform.rotation * (Vector3)offset; }
        public override bool OverlapPoint(Vector2 point) {
            Vector3 c = Centre();
            return Math.Abs(point.x - c.x) * 2 <= size.x && Math.Abs(point.y - c.y) * 2 <= size.y;
        }
    }
}
