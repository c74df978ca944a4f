/*
 * Lets server code make every ready client run one of a set of attack and ability handlers on this
 * same object, through remote procedure calls. Each CallRpc method first checks that a server is
 * running. It then writes a fixed two-short header, the packed hash that picks the receiving
 * handler, and the object's network id, and passes the writer to SendRPCInternal on channel 0. No
 * method sends any argument, so a client learns only which call fired and for which object. The
 * two overrides at the end set the channel and send interval for this object's state updates,
 * which are separate from these RPC sends.
 */
using UnityEngine.Networking;

public partial class AttackList : NetworkBehaviour {
	/// <summary>
	/// Server-only trigger for the AutoFlux handler on clients. On a client-only peer it logs an
	/// error and returns before building anything, so nothing is sent and the caller gets no other
	/// sign of failure.
	/// </summary>
	public void CallRpcAutoFlux () {
		// NetworkServer.active is also true on a host, so a host passes this check and its own
		// local client receives the call too.
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoFlux called on client.");
			return;
		}
		// Each call builds a new writer, so no bytes from one message leak into the next.
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		// These two shorts are the same fixed header in every method here. They must come before
		// the hash in exactly this order, because the receiver reads the fields in the order they
		// were written.
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		// WritePackedUInt32 uses fewer bytes for small values. The receiving side matches this
		// hash to choose RpcAutoFlux, so the constant alone decides which handler runs.
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoFlux);
		// The netId lets each client find its copy of this exact object. A NetworkIdentity must be
		// on the same GameObject: without one, GetComponent returns null and reading netId throws.
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		// Channel 0 is passed here, not the value GetNetworkChannel returns, so these RPCs and
		// state updates can go on different channels. The name string is not written into the
		// payload; it only labels the send.
		SendRPCInternal (networkWriter, 0, "RpcAutoFlux");
	}

	/// <summary>
	/// Sends the ReserveCannon call. It has the same layout as CallRpcAutoFlux, and only the hash
	/// constant and the name strings differ.
	/// </summary>
	public void CallRpcReserveCannon () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcReserveCannon called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		// Only this hash tells clients which handler to run. Swapping it for another constant
		// sends the call to a different handler, and nothing reports an error.
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcReserveCannon);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcReserveCannon");
	}

	/// <summary>
	/// Server-only trigger for the ReservePike handler, sent with the same header, hash and netId
	/// layout.
	/// </summary>
	public void CallRpcReservePike () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcReservePike called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		// The hash must be unique among these constants, or two different calls would reach the
		// same client handler.
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcReservePike);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcReservePike");
	}

	/// <summary>
	/// Triggers ReserveSword on clients. Calling it twice sends two separate messages, because
	/// nothing here removes duplicates.
	/// </summary>
	public void CallRpcReserveSword () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcReserveSword called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcReserveSword);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcReserveSword");
	}

	/// <summary>
	/// Sends the Cannon call. This is a different hash from the ReserveCannon one, so the two reach
	/// separate handlers.
	/// </summary>
	public void CallRpcCannon () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcCannon called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcCannon);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcCannon");
	}

	/// <summary>
	/// Sends the Pike call with no arguments. Any data the client handler needs must already be on
	/// the client.
	/// </summary>
	public void CallRpcPike () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcPike called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcPike);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcPike");
	}

	/// <summary>
	/// Triggers FadeSlash on clients. The method returns nothing and never learns whether any
	/// client received the call.
	/// </summary>
	public void CallRpcFadeSlash () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcFadeSlash called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		// The header goes first in every method, so a change here has to be made in all of them at
		// once or receivers will misread the messages.
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcFadeSlash);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcFadeSlash");
	}

	/// <summary>
	/// Server-only trigger for PlasmaFreeze. When called on a client-only peer, it only writes to
	/// the error log.
	/// </summary>
	public void CallRpcPlasmaFreeze () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcPlasmaFreeze called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcPlasmaFreeze);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcPlasmaFreeze");
	}

	/// <summary>
	/// Sends the Backstab call for this object's network id; clients holding other objects ignore
	/// it because the id does not match.
	/// </summary>
	public void CallRpcBackstab () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcBackstab called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcBackstab);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcBackstab");
	}

	/// <summary>
	/// Triggers GigatonPunch on clients. It has the same four-field payload as every other method
	/// in this class.
	/// </summary>
	public void CallRpcGigatonPunch () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcGigatonPunch called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcGigatonPunch);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcGigatonPunch");
	}

	/// <summary>
	/// Sends the FlameDash call. The log text names the RPC so a misplaced client-side call can be
	/// traced.
	/// </summary>
	public void CallRpcFlameDash () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcFlameDash called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcFlameDash);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcFlameDash");
	}

	/// <summary>
	/// Triggers UpperSwipe. Every step before SendRPCInternal only fills the local writer, so the
	/// send is the only effect outside this method.
	/// </summary>
	public void CallRpcUpperSwipe () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcUpperSwipe called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcUpperSwipe);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcUpperSwipe");
	}

	/// <summary>
	/// Server-only trigger for EmergencyRepair. It sends only the call and the object id, with no
	/// amount or target.
	/// </summary>
	public void CallRpcEmergencyRepair () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcEmergencyRepair called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcEmergencyRepair);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcEmergencyRepair");
	}

	/// <summary>
	/// Sends the FrostWave call on channel 0, like every method here.
	/// </summary>
	public void CallRpcFrostWave () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcFrostWave called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcFrostWave);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcFrostWave");
	}

	/// <summary>
	/// Triggers IcicleTower on clients using its own hash constant.
	/// </summary>
	public void CallRpcIcicleTower () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcIcicleTower called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcIcicleTower);
		// netId is read from the identity at send time, so the value is the current one for this
		// object when the message is built.
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcIcicleTower");
	}

	/// <summary>
	/// Sends the Flamewreath call. The name passed to SendRPCInternal must be kept in step with the
	/// hash by hand, because no code checks that they match.
	/// </summary>
	public void CallRpcFlamewreath () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcFlamewreath called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcFlamewreath);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcFlamewreath");
	}

	/// <summary>
	/// Server-only trigger for MagnetPull, with no parameters.
	/// </summary>
	public void CallRpcMagnetPull () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcMagnetPull called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcMagnetPull);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcMagnetPull");
	}

	/// <summary>
	/// Triggers SafetyBlock on clients. On a pure client, the guard stops the call before any
	/// writer is created.
	/// </summary>
	public void CallRpcSafetyBlock () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcSafetyBlock called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcSafetyBlock);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcSafetyBlock");
	}

	/// <summary>
	/// Sends the LightningCrash call with the standard header, hash and netId.
	/// </summary>
	public void CallRpcLightningCrash () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcLightningCrash called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcLightningCrash);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcLightningCrash");
	}

	/// <summary>
	/// Triggers RushIn. It changes no field of this class, so calling order among these methods
	/// affects only the order of the messages sent.
	/// </summary>
	public void CallRpcRushIn () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcRushIn called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcRushIn);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcRushIn");
	}

	/// <summary>
	/// Sends the Shockwave call to clients.
	/// </summary>
	public void CallRpcShockwave () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcShockwave called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcShockwave);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcShockwave");
	}

	/// <summary>
	/// Server-only trigger for Shotgun.
	/// </summary>
	public void CallRpcShotgun () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcShotgun called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcShotgun);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcShotgun");
	}

	/// <summary>
	/// Sends the SuckerPunch call, built the same way as the rest of this class.
	/// </summary>
	public void CallRpcSuckerPunch () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcSuckerPunch called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcSuckerPunch);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcSuckerPunch");
	}

	/// <summary>
	/// Triggers Attrition on clients; the only data sent is the hash and the object id.
	/// </summary>
	public void CallRpcAttrition () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAttrition called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAttrition);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAttrition");
	}

	/// <summary>
	/// Sends the Blitz call. Each invocation costs one small message: header, packed hash and
	/// netId.
	/// </summary>
	public void CallRpcBlitz () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcBlitz called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcBlitz);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcBlitz");
	}

	/// <summary>
	/// Server-only trigger for StaticSelector. It carries no selection value, so any choice must
	/// already be on the client.
	/// </summary>
	public void CallRpcStaticSelector () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcStaticSelector called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcStaticSelector);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcStaticSelector");
	}

	/// <summary>
	/// Sends the Flux call. Its hash is separate from AutoFlux, so the two reach different
	/// handlers.
	/// </summary>
	public void CallRpcFlux () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcFlux called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcFlux);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcFlux");
	}

	/// <summary>
	/// Triggers PlugIn on clients.
	/// </summary>
	public void CallRpcPlugIn () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcPlugIn called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcPlugIn);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcPlugIn");
	}

	/// <summary>
	/// Sends the EnergyEfficiency call with no arguments.
	/// </summary>
	public void CallRpcEnergyEfficiency () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcEnergyEfficiency called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcEnergyEfficiency);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcEnergyEfficiency");
	}

	/// <summary>
	/// Server-only trigger for Regenerator. It sends no rate or amount.
	/// </summary>
	public void CallRpcRegenerator () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcRegenerator called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcRegenerator);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcRegenerator");
	}

	/// <summary>
	/// Sends the SuperArmor call for this object.
	/// </summary>
	public void CallRpcSuperArmor () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcSuperArmor called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcSuperArmor);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcSuperArmor");
	}

	/// <summary>
	/// Triggers Technician on clients.
	/// </summary>
	public void CallRpcTechnician () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcTechnician called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcTechnician);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcTechnician");
	}

	/// <summary>
	/// Sends the GlitchBeam call. Its hash is separate from GlitchBomb, so they reach different
	/// handlers.
	/// </summary>
	public void CallRpcGlitchBeam () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcGlitchBeam called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcGlitchBeam);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcGlitchBeam");
	}

	/// <summary>
	/// Server-only trigger for LavaAxe.
	/// </summary>
	public void CallRpcLavaAxe () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcLavaAxe called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcLavaAxe);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcLavaAxe");
	}

	/// <summary>
	/// Sends the IcyWind call.
	/// </summary>
	public void CallRpcIcyWind () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcIcyWind called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcIcyWind);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcIcyWind");
	}

	/// <summary>
	/// Triggers Xplosion on clients, using the name spelled exactly as in the hash constant and log
	/// text.
	/// </summary>
	public void CallRpcXplosion () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcXplosion called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcXplosion);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcXplosion");
	}

	/// <summary>
	/// Sends the Grenade call with no position or direction data.
	/// </summary>
	public void CallRpcGrenade () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcGrenade called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcGrenade);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcGrenade");
	}

	/// <summary>
	/// Server-only trigger for ElectroBomb.
	/// </summary>
	public void CallRpcElectroBomb () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcElectroBomb called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcElectroBomb);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcElectroBomb");
	}

	/// <summary>
	/// Sends the DataPhish call for this object.
	/// </summary>
	public void CallRpcDataPhish () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcDataPhish called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcDataPhish);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcDataPhish");
	}

	/// <summary>
	/// Triggers Reflect on clients. Its hash is separate from Deflect, so they reach different
	/// handlers.
	/// </summary>
	public void CallRpcReflect () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcReflect called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcReflect);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcReflect");
	}

	/// <summary>
	/// Sends the Deflect call.
	/// </summary>
	public void CallRpcDeflect () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcDeflect called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcDeflect);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcDeflect");
	}

	/// <summary>
	/// Server-only trigger for Misfire.
	/// </summary>
	public void CallRpcMisfire () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcMisfire called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcMisfire);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcMisfire");
	}

	/// <summary>
	/// Sends the AutoStopper call. Its hash is separate from AutoFlux.
	/// </summary>
	public void CallRpcAutoStopper () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcAutoStopper called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcAutoStopper);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcAutoStopper");
	}

	/// <summary>
	/// Triggers GlitchBomb on clients.
	/// </summary>
	public void CallRpcGlitchBomb () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcGlitchBomb called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcGlitchBomb);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcGlitchBomb");
	}

	/// <summary>
	/// Sends the TileBurst call. No tile coordinates are written, only the hash and the netId.
	/// </summary>
	public void CallRpcTileBurst () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcTileBurst called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcTileBurst);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcTileBurst");
	}

	/// <summary>
	/// Server-only trigger for Earthbreaker.
	/// </summary>
	public void CallRpcEarthbreaker () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcEarthbreaker called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcEarthbreaker);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcEarthbreaker");
	}

	/// <summary>
	/// Sends the Excavate call to clients.
	/// </summary>
	public void CallRpcExcavate () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcExcavate called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcExcavate);
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcExcavate");
	}

	/// <summary>
	/// Triggers Reclaim, the last of these RPC senders. It uses the same guard, payload and channel
	/// 0 as the others.
	/// </summary>
	public void CallRpcReclaim () {
		if (!NetworkServer.active) {
			UnityEngine.Debug.LogError ("RPC Function RpcReclaim called on client.");
			return;
		}
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcReclaim);
		// As in every method, the netId is written last, right after the hash, so the receiver
		// reads the handler selector before the object id.
		networkWriter.Write (GetComponent<NetworkIdentity>().netId);
		SendRPCInternal (networkWriter, 0, "RpcReclaim");
	}

	/// <summary>
	/// The channel index this object uses for state synchronization, chosen from the channels set
	/// up for networking. The RPC methods above pass 0 themselves and do not read this value.
	/// </summary>
	public override int GetNetworkChannel () {
		return 1;
	}

	/// <summary>
	/// The minimum number of seconds between state-update sends for this object. At 0.015 s, that
	/// allows at most about 1 / 0.015 ≈ 66.7 updates per second. The RPC sends above are not
	/// governed by this interval.
	/// </summary>
	public override float GetNetworkSendInterval () {
		return 0.015f;
	}
}
