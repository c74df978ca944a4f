// Stand-in for the Unity engine (UnityEngine): objects, components, game objects and transforms.
// Only the members that the game's scripts call; the engine's frame loop lives in StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName ?? ""; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.QueueDestroy(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj) {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // The root of the object is marked, so the whole tree it sits in survives loading;
            // Unity acts this way only on root objects and does not keep a child's tree.
            if (go != null) go.Root.keepOnLoad = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // Only a placeholder made by Engine.LoadResource for a registered prefab can be
            // copied; anything else throws here, while Unity clones any object.
            if (!(original is GameObject template) || template.factory == null)
                throw new ArgumentException("Instantiate: not a registered prefab: " + (original == null ? "null" : original.name));
            GameObject clone = template.factory();
            clone.name = template.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Activate(clone);
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object {
            foreach (GameObject go in Engine.Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t && !c.destroyed) return t;
            return null;
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) {
            if (IsNull(a)) return IsNull(b);
            if (IsNull(b)) return false;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() {
            for (Transform t = transform; t != null; t = t.parentTransform) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool disabled;
        public bool enabled {
            get { return !disabled; }
            // No OnEnable or OnDisable message is sent when this changes, unlike Unity.
            set { disabled = !value; if (value && gameObject != null && gameObject.activeInHierarchy) Engine.Awaken(this); }
        }
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        // Components made without a constructor (as Unity does for those with none) start these lazily.
        List<Routine> routineList;
        List<Engine.Timer> invokeList;
        internal List<Routine> routines { get { return routineList ??= new List<Routine>(); } }
        internal List<Engine.Timer> invokes { get { return invokeList ??= new List<Engine.Timer>(); } }

        public void Invoke(string methodName, float time) {
            invokes.Add(new Engine.Timer { method = methodName, due = Time.time + time, repeat = -1 });
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            invokes.Add(new Engine.Timer { method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(t => t.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) {
            var r = new Routine(routine);
            routines.Add(r);
            r.Step();
            return r.handle;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value) {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null) throw new MissingMethodException(GetType().Name, methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
        }

    }

    /// <summary>A running coroutine: steps once a frame, honours WaitForSeconds and nested routines.</summary>
    internal class Routine
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float waitUntil;
        public readonly Coroutine handle = new Coroutine();
        public bool done;
        public Routine(IEnumerator e) { stack.Push(e); }
        public void Step() {
            if (Time.time < waitUntil) return;
            while (stack.Count > 0) {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); } catch (Exception e) { Engine.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                else if (y is IEnumerator nested) { stack.Push(nested); continue; }
                // Any other yielded value, a Coroutine handle included, waits one frame here; in
                // Unity a yielded Coroutine waits until that routine ends.
                return;
            }
            done = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, keepOnLoad;
        internal Func<GameObject> factory;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool rect, bool live = true) {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (live) Engine.Register(this);
        }

        internal GameObject Root { get { Transform t = transform; while (t.parentTransform != null) t = t.parentTransform; return t.gameObject; } }

        public bool activeInHierarchy {
            get { for (Transform t = transform; t != null; t = t.parentTransform) if (!t.gameObject.selfActive || t.gameObject.destroyed) return false; return Engine.IsLive(Root); }
        }

        public void SetActive(bool value) {
            selfActive = value;
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        public static GameObject Find(string name) {
            foreach (GameObject go in Engine.Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.Objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        public T GetComponent<T>() {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        /// <summary>
        /// This and GetComponentsInChildren also search inactive objects, unlike Unity's defaults,
        /// which skip them.
        /// </summary>
        public T GetComponentInChildren<T>() {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children) {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>() {
            var list = new List<T>();
            Collect(list);
            return list.ToArray();
        }
        void Collect<T>(List<T> list) {
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in transform.children) child.gameObject.Collect(list);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) {
            // Unity makes a component without a constructor call when it has no parameterless one (Card, Hex).
            var c = (Component)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
            Engine.ClearSerializedFields(c);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && Engine.IsLive(Root)) Engine.Awaken(c);
            return c;
        }

        public void SendMessage(string methodName, object value) {
            foreach (Component c in components.ToArray()) {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                // Nothing is reported if no component has the method, where Unity's default logs
                // an error.
                if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 position {
            // Positions combine only the parent's position and rotation; this stub has no scale,
            // so a scaled parent does not shrink or grow child offsets as in Unity.
            get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * local; }
            set { local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }
        public Quaternion rotation {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Transform parent {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }
        public void SetParent(Transform newParent, bool worldPositionStays) {
            Vector3 p = position; Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
        }
        public Transform FindChild(string name) { return Find(name); }
        /// <summary>
        /// Only a direct child's exact name matches here; Unity's Find also accepts a
        /// slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string name) {
            foreach (Transform c in children) if (c.gameObject.name == name && !c.destroyed) return c;
            return null;
        }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Here this is the plain local position; in Unity it is measured from the anchors to the
        /// pivot and can differ from localPosition.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
    }
}
