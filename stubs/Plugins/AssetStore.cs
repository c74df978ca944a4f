// Stand-ins for the asset-store plug-ins the game uses: Energy Bar Toolkit (EnergyBar, EnergyBarBase,
// namespace MadCommons), the sprite palette swapper (DPSpritePalette, DPSpritePaletteUI), Chronos
// (Timekeeper clocks) and the Kino glitch effects (AnalogGlitch, DigitalGlitch). Values are kept, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace MadCommons { public class MadDebug { } }

public class EnergyBar : MonoBehaviour
{
    public int valueMax = 100;
    public int valueCurrent { get; set; }
    public void SetValueF(float value) { valueCurrent = (int)System.Math.Round(System.Math.Clamp(value, 0f, 1f) * valueMax); }
    public void SetValueCurrent(int value) { valueCurrent = System.Math.Clamp(value, 0, valueMax); }
}

public class EnergyBarBase : MonoBehaviour
{
    public Color tint { get; set; } = Color.white;
}

public class DPSpritePalette : MonoBehaviour
{
    public int paletteIndex;
    public void SetPaletteIndex(int index) { paletteIndex = index; }
}

public class DPSpritePaletteUI : MonoBehaviour
{
    public int paletteIndex;
    public void SetPaletteIndex(int index) { paletteIndex = index; }
}

public class AnalogGlitch : MonoBehaviour
{
    public static AnalogGlitch aGlitch;
    public float scanLineJitter { get; set; }
    public float colorDrift { get; set; }
    void Awake() { aGlitch = this; }
}

public class DigitalGlitch : MonoBehaviour
{
    public static DigitalGlitch dGlitch;
    public float intensity { get; set; }
    void Awake() { dGlitch = this; }
}

namespace Chronos
{
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        static T live;
        public static T instance { get { return live != null ? live : Object.FindObjectOfType<T>(); } }
        protected virtual void Awake() { live = (T)this; }
    }

    public class Clock
    {
        public string key;
        public Clock parent;
        public float localTimeScale { get; set; } = 1f;
        public float timeScale { get { return localTimeScale * (parent == null ? 1f : parent.timeScale); } }
    }

    /// <summary>Holds the global clocks, one per key ("Root", "Player1", "Player2").</summary>
    public class Timekeeper : Singleton<Timekeeper>
    {
        readonly Dictionary<string, Clock> clocks = new Dictionary<string, Clock>();
        public Clock Clock(string key) {
            if (!clocks.TryGetValue(key, out Clock c)) clocks[key] = c = new Clock { key = key };
            return c;
        }
    }
}
