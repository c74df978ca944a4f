/*
 * Registers factories that build the network manager, player, spectator and hitbox prefabs under
 * their resource paths, and each call makes a fresh object tree. The player factory derives its
 * animator triggers and animation events from the attack list. The network manager's factory loads
 * the player and spectator prefabs through the same paths registered here.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Networking;
using static Host.Scene;

namespace Host
{
    /// <summary>The prefabs under Resources/ and those the scenes' inspectors point at.</summary>
    static class Prefabs
    {
        /// <summary>
        /// Every attack trigger on the player's animator; each one also gets CardCommand and
        /// moveReset events in Player.
        /// </summary>
        static readonly string[] Attacks = {
            "pAutoCannon", "pAutoPike", "pAutoSword", "pFireball", "pSwipe", "pCast", "pCastL", "pReserveCannon", "pReservePike",
            "pReserveSword", "pCannon", "pPike", "pFadeSlash", "pBurst", "pGigatonPunch", "pFlameDash", "pUpperSwipe", "pSmash",
            "pSmashI", "pMagnetPull", "pRushIn", "pShockwave", "pShotgun", "pSuckerPunch", "pPlugIn", "pGlitchBeam", "pThrow",
            "pDataPhish", "pEarthbreaker",
        };
        /// <summary>
        /// The attacks whose clips also get a ColliderReset event; a name here only has an effect
        /// if it is also in Attacks.
        /// </summary>
        static readonly string[] Melee = { "pAutoSword", "pReserveSword", "pFadeSlash", "pGigatonPunch" };

        public static void Register() {
            // The Resources.Load calls run inside the factory, so they only resolve when Network
            // is built, after Register has added the Player and Spectator factories.
            Engine.RegisterPrefab("Prefabs/Network", () => {
                GameObject go = Obj("Network");
                Add<NetworkMgr>(go, n => {
                    n.game_scene = "Battle";
                    n.end_game_scene = "Title";
                    n.disconnected_scene = "Title";
                    n.onlineScene = "Battle";
                    n.offlineScene = "Title";
                    n.joined_game_timeout = 7;
                    n.playerObjectPrefab = (GameObject)Resources.Load("Prefabs/Player");
                    // The player prefab and the player object prefab are the same object.
                    n.playerPrefab = n.playerObjectPrefab;
                    n.spectatorPrefab = (GameObject)Resources.Load("Prefabs/Spectator");
                });
                return go;
            });
            Engine.RegisterPrefab("Prefabs/Player", Player);
            Engine.RegisterPrefab("Prefabs/Spectator", () => { GameObject go = Obj("Spectator"); Add<NetworkIdentity>(go); return go; });
            Engine.RegisterPrefab("Prefabs/HitBox", () => HitBox("HitBox"));
            // Xplosion's caller sets no damage or size: the section prefab holds the card's 140.
            Engine.RegisterPrefab("Prefabs/section", () => {
                // The section hitbox comes with 140 damage, damage mode, a stun of 1 and a 10 by
                // 10 box.
                GameObject go = HitBox("section");
                go.GetComponent<HitBox>().damageValue = 140;
                go.GetComponent<HitBox>().damageOrHeal = "damage";
                go.GetComponent<HitBox>().stunNumber = 1;
                go.GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
                return go;
            });
        }

        /// <summary>
        /// Every hitbox is tagged Hitbox and gets a kinematic Rigidbody2D beside its collider.
        /// </summary>
        static GameObject HitBox(string name) {
            GameObject go = Obj(name);
            go.tag = "Hitbox";
            Add<HitBox>(go);
            Add<BoxCollider2D>(go);
            Add<Rigidbody2D>(go, r => r.isKinematic = true);
            return go;
        }

        static GameObject Player() {
            GameObject go = Obj("Player");
            go.tag = "Player";
            Add<NetworkIdentity>(go);
            Player player = Add<Player>(go);
            Add<AttackList>(go);
            Add<Advance>(go);
            Add<FocusTime>(go);
            // The triggers are the attacks followed by the taunt, up, down, hit, heavy, idle and
            // death states.
            Animator animator = Anim(go, Attacks.Concat(new[] { "taunt1", "taunt2", "taunt3", "up", "down", "hit", "heavy", "idle", "death" }).ToArray());
            player.playerHitBox = Add<BoxCollider2D>(go, c => c.size = new Vector2(20, 10));
            Add<Rigidbody2D>(go, r => r.isKinematic = true);
            Anim(Obj("PlayerFX", go), "auto", "EX", "noEX", "noEX2", "emergencyRepair");
            Anim(Obj("BuffFX", go), "energyEfficiency", "regenerator", "superArmor", "technician", "misfire");
            player.statusFX = Anim(Obj("StatusFX", go), "emergencyRepair");

            // Animation events: the attack's active frame, the end of attack, taunt and hit states,
            // the end of melee swings and the start of a hit. Death and idle end what was playing.
            AnimationEvent At(float time, string function) { return new AnimationEvent { time = time, functionName = function }; }
            foreach (string a in Attacks) {
                // Events are appended in order, so pAutoSword's list reads CardCommand at 0.1,
                // moveReset at 0.4, then ColliderReset at 0.25.
                animator.events[a] = new List<AnimationEvent> { At(0.1f, "CardCommand"), At(0.4f, "moveReset") };
                if (System.Array.IndexOf(Melee, a) >= 0) animator.events[a].Add(At(0.25f, "ColliderReset"));
            }
            foreach (string t in new[] { "taunt1", "taunt2", "taunt3" })
                animator.events[t] = new List<AnimationEvent> { At(0.4f, "moveReset") };
            foreach (string h in new[] { "hit", "heavy" })
                animator.events[h] = new List<AnimationEvent> { At(0, "HitStunHitBoxBreaker"), At(0.4f, "moveReset") };
            animator.events["death"] = new List<AnimationEvent>();
            animator.events["idle"] = new List<AnimationEvent>();
            return go;
        }
    }
}
