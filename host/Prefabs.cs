using StandIn;
using UnityEngine;
using static Host.Scene;

namespace Host
{
    /// <summary>The prefabs under Resources/ and those the scenes' inspectors point at.</summary>
    static class Prefabs
    {
        public static void Register() {
            Engine.RegisterPrefab("Prefabs/Network", () => {
                GameObject go = Obj("Network");
                Add<NetworkMgr>(go, n => {
                    n.game_scene = "Battle";
                    n.end_game_scene = "Title";
                    n.disconnected_scene = "Title";
                    n.onlineScene = "Battle";
                    n.joined_game_timeout = 7;
                });
                return go;
            });
        }
    }
}
