// Stand-in for Unity's old networking (UNet, UnityEngine.Networking): one process is server and client
// together. With no code weaver, a Command or ClientRpc called directly runs here; SendRPCInternal and
// SendCommandInternal call the named method on the same component. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
    [AttributeUsage(AttributeTargets.Field)] public class SyncVarAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class CommandAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ClientRpcAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ServerAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ClientAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class NetworkSettingsAttribute : Attribute { public int channel; public float sendInterval; }

    public struct NetworkInstanceId
    {
        public uint Value;
        public NetworkInstanceId(uint value) { Value = value; }
        public override string ToString() { return Value.ToString(); }
    }

    public class NetworkConnection
    {
        public bool isLocal;
        public readonly List<GameObject> players = new List<GameObject>();
    }

    public class NetworkClient { public NetworkConnection connection; }

    public class NetworkMessage { public NetworkConnection conn; }

    public sealed class NetworkIdentity : MonoBehaviour
    {
        static uint next = 1;
        /// <summary>
        /// Each identity is numbered when created, counting from 1, unlike UNet, where netId stays
        /// empty until the server spawns the object and assigns it.
        /// </summary>
        readonly NetworkInstanceId id = new NetworkInstanceId(next++);
        public NetworkInstanceId netId { get { return id; } }
        internal NetworkConnection owner;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        uint dirty;
        /// <summary>
        /// True on every behaviour once the host has started, unlike UNet, where isServer holds
        /// only for objects spawned on an active server.
        /// </summary>
        public bool isServer { get { return NetworkServer.active; } }
        public bool isLocalPlayer { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.owner != null && id.owner.isLocal; } }
        public bool hasAuthority { get { return isLocalPlayer || isServer; } }
        protected uint syncVarDirtyBits { get { return dirty; } }
        protected void SetSyncVar<T>(T value, ref T field, uint dirtyBit) {
            if (!EqualityComparer<T>.Default.Equals(value, field)) dirty |= dirtyBit;
            field = value;
        }

        /// <summary>Every client copy is this one: the named Rpc runs here.</summary>
        protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName) { Engine.Call(this, rpcName, Arguments(writer, rpcName)); }
        /// <summary>The server copy is this one: the named Command runs here.</summary>
        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName) { Engine.Call(this, cmdName, Arguments(writer, cmdName)); }
        object[] Arguments(NetworkWriter writer, string name) {
            System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), name);
            if (m == null) return new object[0];
            NetworkReader reader = new NetworkReader(writer);
            reader.ReadInt16();
            reader.ReadInt16();
            reader.ReadPackedUInt32();
            reader.ReadPackedUInt32();
            return m.GetParameters().Select(p => reader.Read(p.ParameterType)).ToArray();
        }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) { return false; }
        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
        public virtual int GetNetworkChannel() { return 0; }
        public virtual float GetNetworkSendInterval() { return 0.1f; }
    }

    public class NetworkWriter
    {
        internal readonly List<byte> bytes = new List<byte>();
        public void Write(short value) { bytes.AddRange(BitConverter.GetBytes(value)); }
        public void Write(bool value) { bytes.Add(value ? (byte)1 : (byte)0); }
        public void Write(string value) {
            byte[] text = System.Text.Encoding.UTF8.GetBytes(value ?? "");
            WritePackedUInt32((uint)text.Length);
            bytes.AddRange(text);
        }
        public void Write(NetworkInstanceId value) { WritePackedUInt32(value.Value); }
        /// <summary>
        /// Writes seven bits per byte, low bits first, with the top bit meaning more follow (300
        /// gives 0xAC, 0x02), unlike UNet's packed form, which keeps values up to 240 in one byte,
        /// so the bytes differ from 128 up.
        /// </summary>
        public void WritePackedUInt32(uint value) {
            while (value >= 0x80) { bytes.Add((byte)(value | 0x80)); value >>= 7; }
            bytes.Add((byte)value);
        }
        public byte[] ToArray() { return bytes.ToArray(); }
    }

    public class NetworkReader
    {
        readonly byte[] data;
        int at;
        public NetworkReader(byte[] data) { this.data = data; }
        public NetworkReader(NetworkWriter writer) : this(writer.ToArray()) { }
        public bool ReadBoolean() { return data[at++] != 0; }
        public short ReadInt16() { short value = BitConverter.ToInt16(data, at); at += 2; return value; }
        internal object Read(Type type) {
            if (type == typeof(string)) return ReadString();
            if (type == typeof(bool)) return ReadBoolean();
            return (int)ReadPackedUInt32();
        }
        public string ReadString() {
            int length = (int)ReadPackedUInt32();
            string value = System.Text.Encoding.UTF8.GetString(data, at, length);
            at += length;
            return value;
        }
        public uint ReadPackedUInt32() {
            uint value = 0;
            for (int shift = 0; ; shift += 7) {
                byte b = data[at++];
                value |= (uint)(b & 0x7f) << shift;
                if (b < 0x80) return value;
            }
        }
    }

    public static class NetworkServer
    {
        public static bool active { get; internal set; }
        public static readonly List<NetworkConnection> connections = new List<NetworkConnection>();

        public static bool AddPlayerForConnection(NetworkConnection conn, GameObject player, short playerControllerId) {
            // A player with no NetworkIdentity gets one, and the call returns true, unlike UNet,
            // which reports an error and returns false for such an object.
            NetworkIdentity id = player.GetComponent<NetworkIdentity>() ?? player.AddComponent<NetworkIdentity>();
            id.owner = conn;
            conn.players.Add(player);
            return true;
        }
        /// <summary>A server object with no owner: in one process it is already on every client.</summary>
        public static void Spawn(GameObject obj) {
            if (obj.GetComponent<NetworkIdentity>() == null) obj.AddComponent<NetworkIdentity>();
        }
    }

    public static class ClientScene
    {
        public static bool AddPlayer(NetworkConnection conn, short playerControllerId) {
            // Calls the manager's OnServerAddPlayer at once in the same frame, where UNet sends an
            // add-player message to the server.
            NetworkManager.singleton.OnServerAddPlayer(conn, playerControllerId);
            return true;
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        internal static bool clientActive;
        public string networkAddress = "localhost";
        public int networkPort = 7777;
        public GameObject playerPrefab;
        public string onlineScene = "", offlineScene = "";
        public int matchPort { get; set; } = 443;
        public NetworkMatch matchMaker;
        public NetworkClient client;
        NetworkConnection localConnection;

        void Awake() {
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>This process becomes server and client: the online scene loads, then the local player is added.</summary>
        public virtual NetworkClient StartHost() {
            NetworkServer.active = true;
            clientActive = true;
            localConnection = new NetworkConnection { isLocal = true };
            NetworkServer.connections.Add(localConnection);
            client = new NetworkClient { connection = localConnection };
            Debug.Log("[network] hosting on port " + networkPort);
            if (string.IsNullOrEmpty(onlineScene)) OnServerAddPlayer(localConnection, 0);
            else Engine.AfterLoad(onlineScene, () => OnServerAddPlayer(localConnection, 0));
            return client;
        }

        /// <summary>Starts a client toward networkAddress:networkPort; the stand-in transport has no remote server and keeps trying.</summary>
        public NetworkClient StartClient() {
            clientActive = true;
            client = new NetworkClient { connection = new NetworkConnection() };
            Debug.Log("[network] client connecting to " + networkAddress + ":" + networkPort);
            return client;
        }

        public void StopHost() {
            OnStopHost();
            StopServer();
            StopClient();
        }
        public void StopServer() {
            if (!NetworkServer.active) return;
            NetworkServer.active = false;
            NetworkServer.connections.Clear();
            Debug.Log("[network] server stopped");
            OfflineScene();
        }
        public void StopClient() {
            if (!clientActive) return;
            clientActive = false;
            client = null;
            OnStopClient();
            OfflineScene();
        }
        /// <summary>As UNet: stopping goes back to the offline scene, unless it is already loaded.</summary>
        void OfflineScene() {
            if (offlineScene != "" && Engine.SceneName(Engine.LoadedLevel) != offlineScene) Engine.RequestScene(offlineScene);
        }

        public void StartMatchMaker() {
            if (matchMaker == null) matchMaker = gameObject.AddComponent<NetworkMatch>();
        }
        public void StopMatchMaker() {
            if (matchMaker != null) Destroy(matchMaker);
            matchMaker = null;
        }
        /// <summary>
        /// Ignores its arguments, unlike UNet, which points the matchmaker at the given host and
        /// port.
        /// </summary>
        public void SetMatchHost(string newHost, int port, bool https) { }

        public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId) {
            // Always at the origin, unlike UNet, which uses a registered start position when there
            // is one; a null playerPrefab is not checked here, while UNet logs an error and adds
            // no player.
            GameObject player = (GameObject)Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
            NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
        }
        public virtual void OnStopHost() { }
        public virtual void OnStopClient() { }
        public virtual void OnClientDisconnect(NetworkConnection conn) { StopClient(); }
        public virtual void OnServerDisconnect(NetworkConnection conn) {
            foreach (GameObject p in conn.players) Destroy(p);
            conn.players.Clear();
        }
        public virtual void OnMatchList(ListMatchResponse matchList) { }
        public virtual void OnMatchCreate(CreateMatchResponse matchInfo) {
            if (matchInfo.success) StartHost();
        }
        public virtual void OnMatchJoined(JoinMatchResponse matchInfo) {
            if (matchInfo.success) StartClient();
        }
    }

    public class NetworkLobbyManager : NetworkManager
    {
        public string lobbyScene = "";
        public virtual GameObject OnLobbyServerCreateLobbyPlayer(NetworkConnection conn, short playerControllerId) { return null; }
        public virtual GameObject OnLobbyServerCreateGamePlayer(NetworkConnection conn, short playerControllerId) { return null; }
    }
}

namespace UnityEngine.Networking.Types
{
    public enum NetworkID : ulong { Invalid = ulong.MaxValue }
    public enum NodeID : ushort { Invalid = 0 }
    public enum AppID : ulong { Invalid = ulong.MaxValue }
}
