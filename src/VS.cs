using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

// The match's round keeper in the battle scene. Declared with the members that the network manager
// and the battle scripts use; its round logic comes with the battle's issues.
/// <summary>
/// The four SyncVar fields below use dirty bits 1, 2, 4 and 8 in declaration order.
/// </summary>
public class VS : NetworkBehaviour {
	[SyncVar]
	public int p1Wins;

	[SyncVar]
	public int p2Wins;

	[SyncVar]
	public bool winner;

	[SyncVar]
	public bool roundStarted;

	public int Networkp1Wins {
		get {
			return p1Wins;
		}
		[param: In]
		set {
			SetSyncVar (value, ref p1Wins, 1);
		}
	}

	public int Networkp2Wins {
		get {
			return p2Wins;
		}
		[param: In]
		set {
			SetSyncVar (value, ref p2Wins, 2);
		}
	}

	public bool Networkwinner {
		get {
			return winner;
		}
		[param: In]
		set {
			SetSyncVar (value, ref winner, 4);
		}
	}

	public bool NetworkroundStarted {
		get {
			return roundStarted;
		}
		[param: In]
		set {
			SetSyncVar (value, ref roundStarted, 8);
		}
	}

	public override bool OnSerialize (NetworkWriter writer, bool forceAll) {
		if (forceAll) {
			writer.WritePackedUInt32 ((uint)p1Wins);
			writer.WritePackedUInt32 ((uint)p2Wins);
			writer.Write (winner);
			writer.Write (roundStarted);
			return true;
		}
		bool flag = false;
		if ((base.syncVarDirtyBits & 1u) != 0u) {
			if (!flag) {
				writer.WritePackedUInt32 (base.syncVarDirtyBits);
				flag = true;
			}
			writer.WritePackedUInt32 ((uint)p1Wins);
		}
		if ((base.syncVarDirtyBits & 2u) != 0u) {
			if (!flag) {
				writer.WritePackedUInt32 (base.syncVarDirtyBits);
				flag = true;
			}
			writer.WritePackedUInt32 ((uint)p2Wins);
		}
		if ((base.syncVarDirtyBits & 4u) != 0u) {
			if (!flag) {
				writer.WritePackedUInt32 (base.syncVarDirtyBits);
				flag = true;
			}
			writer.Write (winner);
		}
		if ((base.syncVarDirtyBits & 8u) != 0u) {
			if (!flag) {
				writer.WritePackedUInt32 (base.syncVarDirtyBits);
				flag = true;
			}
			writer.Write (roundStarted);
		}
		if (!flag) {
			writer.WritePackedUInt32 (base.syncVarDirtyBits);
		}
		return flag;
	}

	public override void OnDeserialize (NetworkReader reader, bool initialState) {
		if (initialState) {
			p1Wins = (int)reader.ReadPackedUInt32 ();
			p2Wins = (int)reader.ReadPackedUInt32 ();
			winner = reader.ReadBoolean ();
			roundStarted = reader.ReadBoolean ();
			return;
		}
		int num = (int)reader.ReadPackedUInt32 ();
		if ((num & 1) != 0) {
			p1Wins = (int)reader.ReadPackedUInt32 ();
		}
		if ((num & 2) != 0) {
			p2Wins = (int)reader.ReadPackedUInt32 ();
		}
		if ((num & 4) != 0) {
			winner = reader.ReadBoolean ();
		}
		if ((num & 8) != 0) {
			roundStarted = reader.ReadBoolean ();
		}
	}
}
