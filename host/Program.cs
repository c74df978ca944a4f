/*
 * Drives the game from a text script. It reads the data folder and seed flags, registers both
 * scenes and the prefabs, loads scene 0 and runs one frame. It then reads commands from standard
 * input, echoing each with "> ". Argument and format errors print "? " and the message, and
 * reading carries on. Most commands act on an object found by name and then step one frame; wait
 * steps many frames and show only prints. The loop stops at end of input or on a quit request, and
 * quits the engine itself if nothing else did.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The start: does the engine's part (builds the scenes, registers prefabs, runs frames at 60 a second)
    /// and reads the user's commands from standard input, one a line.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args) {
            // The default data folder is .card-battle in the user's home directory; --data
            // replaces it.
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".card-battle");
            // Flags are read in pairs, and the i + 1 bound skips a flag that is the last argument
            // and has no value.
            for (int i = 0; i + 1 < args.Length; i++) {
                if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
            }
            // CreateDirectory returns without error if the folder already exists.
            Directory.CreateDirectory(data);
            Engine.DataPath = data;

            Engine.RegisterScene("Title", TitleScene.Build);
            Engine.RegisterScene("Battle", BattleScene.Build);
            Prefabs.Register();
            // Scene 0 is Title, so the first frame runs on the title screen before any command is
            // read.
            Engine.LoadScene(0);
            Engine.Step();

            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
                line = line.Trim();
                // Blank lines and lines starting with # are skipped without being echoed.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                // Only argument and format errors are caught; any other exception leaves Main.
                try { Run(line); } catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("? " + e.Message); }
            }
            // Quit runs here only if no command or script has already asked for it.
            if (!Engine.QuitRequested) Engine.Quit();
            return 0;
        }

        static void Run(string line) {
            // The first word is the command and the trimmed rest is its argument, which may
            // contain spaces.
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0]) {
                case "click": Click(Need(rest)); Engine.Step(); break;
                case "set": Set(rest); Engine.Step(); break;
                case "select": FindObjectOfEventSystem().SetSelectedGameObject(Need(rest)); Engine.Step(); break;
                // Key names parse ignoring case, so "key escape" and "key Escape" match; an
                // unknown name throws ArgumentException, which is reported.
                case "key": Input.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Engine.Step(); break;
                case "press": {
                    string[] p = rest.Split(' ');
                    // The optional second word is an invariant-culture number that defaults to 1,
                    // so "press X 0.5" holds X with 0.5.
                    Input.HoldButton(p[0], p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 1f);
                    Engine.Step();
                    break;
                }
                case "wait": {
                    // Seconds become frames at 60 a second, rounded: wait 0.5 steps 30 frames,
                    // wait 0.01 steps 1, a negative time steps none, and a quit request stops the
                    // loop early.
                    int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
                    break;
                }
                // "show" alone lists visible texts, and "show" with a name dumps that one object.
                case "show": if (rest.Length == 0) ShowTexts(); else Show(rest); break;
                case "quit": Engine.Quit(); break;
                default: throw new ArgumentException("unknown command: " + words[0] + " (click, set, select, key, press, wait, show, quit)");
            }
        }

        static EventSystem FindObjectOfEventSystem() { return UnityEngine.Object.FindObjectOfType<EventSystem>(); }

        /// <summary>
        /// GameObject.Find sees only active objects, so a hidden object can't be clicked or
        /// selected by name.
        /// </summary>
        static GameObject Need(string name) {
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("no active object named " + name);
            return go;
        }

        static void Click(GameObject go) {
            Selectable s = go.GetComponent<Selectable>();
            if (s == null) throw new ArgumentException(go.name + " is not a button or toggle");
            // A non-interactable target is reported but is not an error, and Run still steps a
            // frame.
            if (!s.IsInteractable()) { Console.WriteLine(go.name + " is not interactable"); return; }
            // Buttons run their onClick listeners and toggles flip isOn; sliders and other
            // selectables are refused.
            if (s is Button b) b.onClick.Invoke();
            else if (s is Toggle t) t.isOn = !t.isOn;
            else throw new ArgumentException(go.name + " is not a button or toggle");
        }

        static void Set(string rest) {
            string[] p = rest.Split(' ');
            // The name may hold spaces: the value is the last word for a slider, the rest of the line for a field.
            for (int cut = p.Length - 1; cut >= 1; cut--) {
                GameObject go = GameObject.Find(string.Join(" ", p.Take(cut)));
                if (go == null) continue;
                string value = string.Join(" ", p.Skip(cut));
                // Only a slider or an input field is applied; a slider's value must parse as an
                // invariant-culture number.
                if (go.GetComponent<Slider>() is Slider slider && slider.IsInteractable())
                    slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                else if (go.GetComponent<InputField>() is InputField field && field.IsInteractable()) {
                    // Typing takes frames before the edit ends, so scripts see the text first.
                    field.text = value;
                    Engine.Step();
                    field.onEndEdit.Invoke(value);
                } else Console.WriteLine(go.name + " is not an interactable slider or input field");
                // Once a name matches, the command ends even if nothing could be set, so shorter
                // prefixes are not tried.
                return;
            }
            throw new ArgumentException("no active object in: " + rest);
        }

        static void ShowTexts() {
            // Only active objects, and only their enabled Text components with some text, are
            // printed.
            foreach (GameObject go in Engine.AllObjects().Where(o => o.activeInHierarchy))
                foreach (Text t in go.GetComponents<Text>())
                    if (t.enabled && t.text.Length > 0) Console.WriteLine(go.name + ": " + t.text);
        }

        /// <summary>One object's state: where it is, whether it is active, and each component's values.</summary>
        static void Show(string name) {
            // An active object with the name wins; otherwise an inactive one is shown, so show
            // also reaches hidden panels.
            GameObject go = Engine.AllObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy)
                ?? Engine.AllObjects().FirstOrDefault(o => o.name == name);
            if (go == null) { Console.WriteLine("no object named " + name); return; }
            Console.WriteLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position);
            foreach (Component c in go.GetComponents<Component>()) {
                // Transform is skipped because the header line already shows the position.
                if (c is Transform) continue;
                Console.WriteLine("  " + c.GetType().Name + ": " + Describe(c));
            }
        }

        static string Describe(Component c) {
            // Cases are tested in order, so a component that matches several types uses the first;
            // any other script falls through to its public fields.
            switch (c) {
                // A text's colour is printed only when it is not white.
                case Text t: return "\"" + t.text + "\"" + (t.color.Equals(Color.white) ? "" : " color=" + t.color);
                case Button b: return "interactable=" + b.interactable + " enabled=" + b.enabled;
                case Toggle t: return "isOn=" + t.isOn + " enabled=" + t.enabled;
                case Slider s: return "value=" + s.value.ToString(CultureInfo.InvariantCulture);
                case InputField f: return "text=\"" + f.text + "\" enabled=" + f.enabled;
                case Image i: return "sprite=" + (i.overrideSprite == null ? "none" : i.overrideSprite.name) + " color=" + i.color;
                case SpriteRenderer r: return "color=" + r.color;
                case AudioSource a: return (a.clip == null ? "?" : a.clip.name) + " volume=" + a.volume.ToString(CultureInfo.InvariantCulture) + (a.isPlaying ? " playing" : "");
                case Animator a: return "state=" + a.state + " triggers=[" + string.Join(",", a.triggered) + "]";
                case EnergyBar e: return "value=" + e.valueCurrent;
                case Collider2D col: return "enabled=" + col.enabled;
                // The Timekeeper shows the time scale of the Player1 and Player2 clocks.
                case Chronos.Timekeeper k: return "Player1=" + Value(k.Clock("Player1").timeScale) + " Player2=" + Value(k.Clock("Player2").timeScale);
                default: return Fields(c);
            }
        }

        /// <summary>A script's public fields of plain types, as the inspector would show them.</summary>
        static string Fields(Component c) {
            // && binds tighter than ||, so a list field counts only if it is an IList, is generic,
            // and has a primitive first type argument, such as List<int>; List<string> is left
            // out.
            var parts = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType.IsEnum || typeof(IList).IsAssignableFrom(f.FieldType) && f.FieldType.IsGenericType && f.FieldType.GetGenericArguments()[0].IsPrimitive)
                .Select(f => f.Name + "=" + Value(f.GetValue(c)));
            return string.Join(" ", parts);
        }

        static string Value(object v) {
            if (v == null) return "null";
            if (v is string s) return "\"" + s + "\"";
            if (v is float f) return f.ToString(CultureInfo.InvariantCulture);
            // Lists print their items' own ToString, joined by commas inside brackets, for example
            // [1,2,3].
            if (v is IList list) return "[" + string.Join(",", list.Cast<object>()) + "]";
            return v.ToString();
        }
    }
}
