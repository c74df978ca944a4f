/*
 * Gives the scene builders their building blocks: object creation, component adding with an
 * optional setup callback, and helpers for texts, images, buttons, toggles, sliders, input fields
 * and animators. Click, change and end-edit actions are attached as persistent listeners that call
 * the given action. Select and deselect actions are kept in one shared table and run from a single
 * EventSystem selection hook, which is installed when the class is first used.
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Helpers that build a scene's table of named objects, as the scene files would hold them.</summary>
    static class Scene
    {
        /// <summary>Select/deselect handlers per object (EventTrigger entries in the scenes).</summary>
        public static readonly Dictionary<GameObject, (Action select, Action deselect)> Selection = new Dictionary<GameObject, (Action, Action)>();

        /// <summary>
        /// The static constructor runs before the first use of Scene, so the hook is set before any
        /// builder runs; deselect of the old object runs before select of the new one.
        /// </summary>
        static Scene() {
            EventSystem.selectionChanged = (old, now) => {
                // Objects that have no OnSelect entry are passed over.
                if (old != null && Selection.TryGetValue(old, out var o)) Run(o.deselect);
                if (now != null && Selection.TryGetValue(now, out var n)) Run(n.select);
            };
        }

        /// <summary>As Unity's EventSystem: a handler's exception is logged and the frame goes on.</summary>
        static void Run(Action handler) { try { handler?.Invoke(); } catch (Exception e) { Engine.LogException(e); } }

        /// <summary>
        /// Objects made with rect true carry a RectTransform, which the title scene positions
        /// through anchoredPosition; active false starts the object inactive.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, bool rect = false, bool active = true) {
            return Engine.NewObject(name, parent, rect, active);
        }

        /// <summary>
        /// The setup callback runs right after AddComponent and before Add returns the component.
        /// </summary>
        public static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
            T c = go.AddComponent<T>();
            set?.Invoke(c);
            return c;
        }

        /// <summary>
        /// Sets a world position with z at 0 and returns the object so calls can be chained.
        /// </summary>
        public static GameObject At(this GameObject go, float x, float y) { go.transform.position = new Vector3(x, y, 0); return go; }

        public static Text Txt(string name, GameObject parent = null, string text = "") {
            Text t = Add<Text>(Obj(name, parent, true));
            t.text = text;
            return t;
        }

        public static Image Img(string name, GameObject parent = null) { return Add<Image>(Obj(name, parent, true)); }

        /// <summary>A Button with an Image, wired to the call the scene makes on click.</summary>
        public static GameObject Btn(string name, GameObject parent = null, Action click = null, string label = null) {
            GameObject go = Obj(name, parent, true);
            Add<Image>(go);
            Button b = Add<Button>(go);
            // The listener wraps click; a given label becomes a child Text named after the button
            // plus " Label".
            if (click != null) b.onClick.AddPersistentListener(() => click());
            if (label != null) Txt(name + " Label", go, label);
            return go;
        }

        public static GameObject OnSelect(this GameObject go, Action select, Action deselect = null) {
            // A second OnSelect on the same object replaces the earlier pair.
            Selection[go] = (select, deselect);
            return go;
        }

        public static Toggle Tgl(string name, GameObject parent, Action changed) {
            Toggle t = Add<Toggle>(Obj(name, parent, true));
            // changed is called with no argument, so the toggle's new bool is dropped here.
            t.onValueChanged.AddPersistentListener(v => changed());
            return t;
        }

        public static Slider Sld(string name, GameObject parent = null) { return Add<Slider>(Obj(name, parent, true)); }

        /// <summary>An InputField whose typed text shows in a child Text (and a placeholder, if named).</summary>
        public static InputField Field(string name, GameObject parent, string textName, string placeholder = null, Action endEdit = null) {
            GameObject go = Obj(name, parent, true);
            Add<Image>(go);
            InputField f = Add<InputField>(go);
            // The text child becomes the field's textComponent; the placeholder is only a named
            // child Text and is not linked to the field.
            f.textComponent = Txt(textName, go);
            if (placeholder != null) Txt(placeholder, go);
            if (endEdit != null) f.onEndEdit.AddPersistentListener(s => endEdit());
            return f;
        }

        public static Animator Anim(GameObject go, params string[] triggers) {
            Animator a = Add<Animator>(go);
            // Every name becomes a trigger parameter; no states or clips are set here.
            a.parameters = Array.ConvertAll(triggers, t => new AnimatorControllerParameter { name = t, type = AnimatorControllerParameterType.Trigger });
            return a;
        }

        /// <summary>
        /// Looks the object up by name at call time, so it must exist and be active at that point.
        /// </summary>
        public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    }
}
