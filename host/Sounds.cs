/*
 * Builds the sound list that each scene's AudioManager receives: every music name as a looping
 * clip, then every effect as a non-looping one, all at volume 1 and with each clip named like its
 * sound.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>AudioManager.sounds as both scenes set it: placeholder clips named after each sound.</summary>
    static class Sounds
    {
        static readonly string[] Music = { "ChillMax", "ChillMac", "Workspace", "A Swing", "AdvanceTrack", "Assault", "Friends", "Rivals", "Dewsz" };
        static readonly string[] Effects = {
            "MenuConfirm", "MenuDeny", "OptionsMenu", "DeckEditorOpen", "DeckEditorClose", "ArchetypeChange",
            "Ready", "AutoReady", "TileBreak", "AutoAttackChange", "EX", "No EX", "HeadsUp", "Fireball", "Sword", "Pike",
            "BusterB", "Advance", "Focus", "PlasmaFreeze", "GigatonPunch", "FlameDash", "UpperSwipe", "EmergencyRepair",
            "MagnetPull", "LightningCrash", "RushIn", "Shockwave", "Shotgun", "SuckerPunch", "Static", "Spacey",
            "Glitch Beam", "Throw", "Icy Wind", "Reflect Beam", "Earthbreaker", "Fuel Siphon", "Raging",
        };

        public static Sound[] All() {
            // Each call makes new Sound and clip objects, so the two scenes' managers share none
            // of them; music comes before effects in the array.
            return Music.Select(n => Make(n, true)).Concat(Effects.Select(n => Make(n, false))).ToArray();
        }

        static Sound Make(string name, bool loop) {
            return new Sound { name = name, clip = new AudioClip { name = name }, loop = loop, volume = 1f };
        }
    }
}
