// Stand-in for Unity's UI system (UnityEngine.Events, UnityEngine.UI, UnityEngine.EventSystems)
// and scene loading (UnityEngine.SceneManagement). The host clicks, sets and selects through these.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>Removes the listeners added by code; those wired in the scene (the host's) stay, as in Unity.</summary>
        public abstract void RemoveAllListeners();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> scene = new List<UnityAction>(), runtime = new List<UnityAction>();
        public void AddListener(UnityAction call) { runtime.Add(call); }
        public void AddPersistentListener(UnityAction call) { scene.Add(call); }
        public override void RemoveAllListeners() { runtime.Clear(); }
        public void Invoke() {
            foreach (UnityAction a in scene.ToArray()) Run(a);
            foreach (UnityAction a in runtime.ToArray()) Run(a);
        }
        static void Run(UnityAction a) { try { a(); } catch (System.Exception e) { Engine.LogException(e); } }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> scene = new List<UnityAction<T0>>(), runtime = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { runtime.Add(call); }
        public void AddPersistentListener(UnityAction<T0> call) { scene.Add(call); }
        public override void RemoveAllListeners() { runtime.Clear(); }
        public void Invoke(T0 value) {
            foreach (UnityAction<T0> a in scene.ToArray()) Run(a, value);
            foreach (UnityAction<T0> a in runtime.ToArray()) Run(a, value);
        }
        static void Run(UnityAction<T0> a, T0 v) { try { a(v); } catch (System.Exception e) { Engine.LogException(e); } }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour { public Color color { get; set; } = Color.white; }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite overrideSprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get { return GetComponent<Image>(); } }
        /// <summary>What a pointer or the host may act on: active, enabled and interactable.</summary>
        public bool IsInteractable() { return interactable && enabled && gameObject.activeInHierarchy; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();
        bool on;
        public bool isOn {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        float current;
        public float value {
            get { return current; }
            set {
                // The value is held to 0..1 here; Unity clamps to the slider's minValue and
                // maxValue, which this stub lacks.
                float v = System.Math.Clamp(value, 0f, 1f);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit { get; } = new SubmitEvent();
        string typed = "";
        public string text {
            get { return textComponent != null ? textComponent.text : typed; }
            set { typed = value ?? ""; if (textComponent != null) textComponent.text = typed; }
        }
        /// <summary>The child Text that shows what was typed.</summary>
        public Text textComponent;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        GameObject selected;
        /// <summary>Selecting runs the old selection's deselect handler and the new one's select handler (the host wires them).</summary>
        public static System.Action<GameObject, GameObject> selectionChanged;
        public GameObject currentSelectedGameObject { get { return selected; } }
        public void SetSelectedGameObject(GameObject go) {
            GameObject old = selected;
            selected = go;
            // Only this host-set callback runs; Unity instead sends OnDeselect and OnSelect to the
            // handlers on the two objects.
            if (old != go) selectionChanged?.Invoke(old, go);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads the scene the host built under that index or name at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int index) { Engine.RequestScene(Engine.SceneName(index)); }
        public static void LoadScene(string name) { Engine.RequestScene(name); }
    }
}
