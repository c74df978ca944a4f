/*
 * Sends AttackList's networked calls by hand. Each remote call has a fixed numeric id, and each
 * Call method packs a message with UNet's NetworkWriter, naming the call by that id and the object
 * by its netId. It then hands the message to NetworkBehaviour's send routine on channel 0. Client
 * RPCs go from the server to every client and refuse to run anywhere else. Commands go from a
 * client to the server, or run in place when this object is already on the server. Two synced
 * fields are wrapped so that writing them marks them for the next state update.
 */
using UnityEngine.Networking;

public partial class AttackList : NetworkBehaviour {
	/// <summary>
	/// Message ids, one per remote call. The receiving side uses the same number to find the
	/// method, so each id must stay unique within the class and identical on both ends. Client RPCs
	/// take 1001 to 1052, and the commands follow at 1053 and 1054.
	/// </summary>
	private static int kRpcRpcAutoFlux = 1001;
	private static int kRpcRpcReserveCannon = 1002;
	private static int kRpcRpcReservePike = 1003;
	private static int kRpcRpcReserveSword = 1004;
	private static int kRpcRpcCannon = 1005;
	private static int kRpcRpcPike = 1006;
	private static int kRpcRpcFadeSlash = 1007;
	private static int kRpcRpcPlasmaFreeze = 1008;
	private static int kRpcRpcBackstab = 1009;
	private static int kRpcRpcGigatonPunch = 1010;
	private static int kRpcRpcFlameDash = 1011;
	private static int kRpcRpcUpperSwipe = 1012;
	private static int kRpcRpcEmergencyRepair = 1013;
	private static int kRpcRpcFrostWave = 1014;
	private static int kRpcRpcIcicleTower = 1015;
	private static int kRpcRpcFlamewreath = 1016;
	private static int kRpcRpcMagnetPull = 1017;
	private static int kRpcRpcSafetyBlock = 1018;
	private static int kRpcRpcLightningCrash = 1019;
	private static int kRpcRpcRushIn = 1020;
	private static int kRpcRpcShockwave = 1021;
	private static int kRpcRpcShotgun = 1022;
	private static int kRpcRpcSuckerPunch = 1023;
	private static int kRpcRpcAttrition = 1024;
	private static int kRpcRpcBlitz = 1025;
	private static int kRpcRpcStaticSelector = 1026;
	private static int kRpcRpcFlux = 1027;
	private static int kRpcRpcPlugIn = 1028;
	private static int kRpcRpcEnergyEfficiency = 1029;
	private static int kRpcRpcRegenerator = 1030;
	private static int kRpcRpcSuperArmor = 1031;
	private static int kRpcRpcTechnician = 1032;
	private static int kRpcRpcGlitchBeam = 1033;
	private static int kRpcRpcLavaAxe = 1034;
	private static int kRpcRpcIcyWind = 1035;
	private static int kRpcRpcXplosion = 1036;
	private static int kRpcRpcGrenade = 1037;
	private static int kRpcRpcElectroBomb = 1038;
	private static int kRpcRpcDataPhish = 1039;
	private static int kRpcRpcReflect = 1040;
	private static int kRpcRpcDeflect = 1041;
	private static int kRpcRpcMisfire = 1042;
	private static int kRpcRpcAutoStopper = 1043;
	private static int kRpcRpcGlitchBomb = 1044;
	private static int kRpcRpcTileBurst = 1045;
	private static int kRpcRpcEarthbreaker = 1046;
	private static int kRpcRpcExcavate = 1047;
	private static int kRpcRpcReclaim = 1048;
	private static int kRpcRpcAutoCannon = 1049;
	private static int kRpcRpcAutoPike = 1050;
	private static int kRpcRpcAutoSword = 1051;
	private static int kRpcRpcAutoFireball = 1052;
	private static int kCmdCmdAttackSFX = 1053;
	private static int kCmdCmdMoveReset = 1054;

	/// <summary>
	/// Writing through this property rather than autoTime itself is what flags the value for
	/// syncing. SetSyncVar stores it and sets dirty bit 1, and each synced field needs its own bit
	/// that no other field shares (autoBuff uses 2).
	/// </summary>
	public float NetworkautoTime {
		get {
			return autoTime;
		}
		set {
			SetSyncVar (value, ref autoTime, 1u);
		}
	}

	public int NetworkautoBuff {
		get {
			return autoBuff;
		}
		set {
			SetSyncVar (value, ref autoBuff, 2u);
		}
	}

	public void CallRpcAutoCannon () {
		// Only the server may send a client RPC; on a pure client this logs an error and sends
		// nothing.
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoCannon called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		// Header: a two-byte slot for the message length, filled in when the message is finished,
		// then the UNet message type, 2 for an RPC.
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		// The packed call id and then the netId let each client pick the method and the matching
		// AttackList object.
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoCannon);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAutoCannon");
	}

	public void CallRpcAutoPike () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoPike called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoPike);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAutoPike");
	}

	public void CallRpcAutoSword () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoSword called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoSword);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAutoSword");
	}

	public void CallRpcAutoFireball () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoFireball called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoFireball);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAutoFireball");
	}

	public void CallCmdAttackSFX (string snd) {
		// On the server or a host the command runs directly, with no message.
		if (isServer) {
			CmdAttackSFX (snd);
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		// Message type 5 marks a command. The rest of the layout matches the RPC messages, with
		// the sound name appended after the netId.
		networkWriter.Write ((short)5);
		networkWriter.WritePackedUInt32 ((uint)kCmdCmdAttackSFX);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		networkWriter.Write (snd);
		SendCommandInternal (networkWriter, 0, "CmdAttackSFX");
	}

	public void CallCmdMoveReset () {
		if (isServer) {
			CmdMoveReset ();
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)5);
		networkWriter.WritePackedUInt32 ((uint)kCmdCmdMoveReset);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendCommandInternal (networkWriter, 0, "CmdMoveReset");
	}
}
