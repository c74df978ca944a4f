// Stand-in for the Unity engine's player loop: scenes, Awake/Start/Update, coroutines, Invoke,
// end-of-frame Destroy, 2D trigger boxes and scene loading. The host drives it frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Step adds this fixed 1/60 s to Now on every frame, unlike Unity, where the frame time is
        /// measured and varies.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Timer> scheduled = new List<Timer>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int building;
        static string pendingScene;

        public static float Now;
        public static int LoadedLevel;
        public static string DataPath = ".";
        public static bool QuitRequested;

        internal class Timer { public string method; public float due; public float repeat; public Action action; }

        // ---- set-up by the host ----
        public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }

        /// <summary>Creates objects without waking them; Awake runs when the outermost build ends.</summary>
        public static T Build<T>(Func<T> make) {
            building++;
            try { return make(); } finally { building--; }
        }

        public static GameObject NewObject(string name, GameObject parent = null, bool rect = false, bool active = true) {
            var go = new GameObject(name, rect) { selfActive = active };
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>Every live object, inactive ones too, in the order they were made.</summary>
        public static IEnumerable<GameObject> AllObjects() { return Objects.ToArray(); }

        internal static Object LoadResource(string path) {
            if (prefabs.TryGetValue(path, out var build))
                return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false, false) { factory = () => Build(build) };
            return null;
        }

        public static void LoadScene(int index) {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("no scene " + index);
            LoadedLevel = index;
            foreach (GameObject go in Objects.ToArray())
                if (!go.Root.keepOnLoad) Kill(go);
            touching.Clear();
            var before = new HashSet<GameObject>(Objects);
            Build(() => { scenes[index].build(); return 0; });
            foreach (GameObject go in Objects.ToArray())
                if (!before.Contains(go) && go.transform.parent == null) Activate(go);
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "OnLevelWasLoaded", index);
            foreach (var a in afterLoad.Where(a => a.scene == scenes[index].name).ToList()) { afterLoad.Remove(a); a.action(); }
        }
        public static void RequestScene(string name) { pendingScene = name; }
        static readonly List<(string scene, Action action)> afterLoad = new List<(string, Action)>();
        /// <summary>Loads the scene at the end of this frame, then runs the action.</summary>
        public static void AfterLoad(string scene, Action action) { RequestScene(scene); afterLoad.Add((scene, action)); }
        public static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
        public static string SceneName(int index) { return scenes[index].name; }

        // ---- lifecycle ----
        internal static void Register(GameObject go) { Objects.Add(go); }
        internal static bool IsLive(GameObject root) { return !root.destroyed && Objects.Contains(root); }

        internal static void Activate(GameObject go) {
            if (building > 0 || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Awaken(Component c) {
            if (building > 0 || !(c is Behaviour b) || b.awoken || c.destroyed) return;
            b.awoken = true;
            Call(c, "Awake");
        }

        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        static void Kill(Object o) {
            if (o is GameObject go) {
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, "OnDestroy");
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                Objects.Remove(go);
                go.transform.parentTransform?.children.Remove(go.transform);
            } else if (o is Component c) {
                if (c is MonoBehaviour) Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Runs once on the next frames' timers: the stand-in services answer this way.</summary>
        public static void Later(float delay, Action action) { scheduled.Add(new Timer { due = Now + delay, action = action }); }

        internal static IEnumerable<MonoBehaviour> Behaviours() {
            return Objects.ToArray().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>();
        }

        static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        public static void Step() {
            Now += FrameTime;
            bool more = true;
            while (more) {
                more = false;
                foreach (MonoBehaviour b in Behaviours())
                    if (b.awoken && !b.started && Runs(b)) { b.started = true; more = true; Call(b, "Start"); }
            }
            Physics();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "Update");
            foreach (MonoBehaviour b in Behaviours()) {
                if (b.destroyed) continue;
                foreach (Timer t in b.invokes.ToArray()) {
                    if (t.due > Now || !b.invokes.Contains(t)) continue;
                    if (t.repeat > 0) t.due += Math.Max(t.repeat, FrameTime); else b.invokes.Remove(t);
                    Call(b, t.method);
                }
                // A disabled behaviour, or one on an inactive object, keeps its coroutines here
                // and resumes them once it runs again; in Unity, disabling a script does not pause
                // its coroutines, and deactivating its object stops them for good.
                if (!Runs(b)) continue;
                foreach (Routine r in b.routines.ToArray()) { if (b.routines.Contains(r)) r.Step(); }
                b.routines.RemoveAll(r => r.done);
            }
            foreach (Timer t in scheduled.ToArray())
                if (t.due <= Now) { scheduled.Remove(t); t.action(); }
            foreach (Object o in destroyQueue.ToArray()) Kill(o);
            destroyQueue.Clear();
            if (pendingScene != null) {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(SceneIndex(name));
            }
            Input.EndFrame();
        }

        public static void Quit() {
            foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
            QuitRequested = true;
        }

        // ---- 2D trigger boxes ----
        static void Physics() {
            // Only enabled BoxCollider2D components are tested, so other 2D collider shapes never
            // raise trigger messages here, unlike in Unity.
            var boxes = Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components)
                .OfType<BoxCollider2D>().Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now) Touch(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Touch(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Touch((Collider2D a, Collider2D b) pair, string message) {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (!self.destroyed && self.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        if (Runs(m)) Call(m, message, other);
        }

        // ---- reflection helpers ----
        internal static MethodInfo FindMethod(Type type, string name) {
            for (Type t = type; t != null; t = t.BaseType) {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls an engine message or a method named by Invoke/SendMessage/an event, if the component has it.</summary>
        public static void Call(Component c, string name, params object[] args) {
            if (c.destroyed) return;
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return;
            try {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            } catch (TargetInvocationException e) {
                LogException(e.InnerException);
            }
        }

        /// <summary>As Unity's console: an exception in a script is logged and the frame goes on.</summary>
        public static void LogException(Exception e) {
            Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
            foreach (string frame in (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains("System.Reflection")).Take(4))
                Console.WriteLine(frame.TrimEnd());
        }

        /// <summary>As Unity's serializer: public (and [SerializeField]) List, array and string fields start empty.</summary>
        internal static void ClearSerializedFields(object c) {
            // Only public fields are filled, so private [SerializeField] fields stay null in this
            // stub, unlike Unity, which fills those too.
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
                    if (f.GetValue(c) != null || f.IsInitOnly) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                }
        }
    }
}
