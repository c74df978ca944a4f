using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

// The match's round keeper in the battle scene ("VS", with an Animator). Starts the match once the
// players exist, ends a round when the server sees a win counted (Player's death handler counts it),
// resets the board for the next round after a short delay, and ends the match at two wins.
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

	public NetworkMgr networkMgr;
	public TurnBar turnBar;
	public Animator animator;
	public bool gameStarted;
	int rounds; // wins counted so far, as the server last saw them
	bool lastRoundStarted;

	private static int kRpcRpcRoundOver = 4001;
	private static int kRpcRpcNextRound = 4002;

	void Start () {
		networkMgr = FindObjectOfType<NetworkMgr> ();
		turnBar = GameObject.Find ("Turn Bar").GetComponent<TurnBar> ();
		animator = GetComponent<Animator> ();
	}

	void Update () {
		if (!gameStarted) {
			// a Training or Tutorial match plays against a bot, so it starts with Player1 alone
			if (GameObject.Find ("Player1") != null && (GameObject.Find ("Player2") != null || networkMgr.botMatch)) {
				GameStart ();
			}
			return;
		}
		if (isServer && p1Wins + p2Wins > rounds) {
			rounds = p1Wins + p2Wins;
			NetworkroundStarted = false;
			CallRpcRoundOver ();
			Invoke ("NextRound", 3f);
		}
		// the tutorial enables movement itself
		if (roundStarted && !lastRoundStarted && Data.data.gamemode != "Tutorial") {
			GameObject.Find ("Player1").GetComponent<Player> ().moveEnabled = true;
			if (GameObject.Find ("Player2") != null) {
				GameObject.Find ("Player2").GetComponent<Player> ().moveEnabled = true;
			}
		}
		lastRoundStarted = roundStarted;
	}

	void GameStart () {
		gameStarted = true;
		// a bot match is offline: its state stays DISCONNECTED, so onDC does not look for a matchmaker
		if (!networkMgr.botMatch) {
			networkMgr.OnGameStarted ();
		}
		FindObjectOfType<AudioManager> ().PlayMusic ();
		animator.SetTrigger ("VS");
		if (isServer) {
			FindObjectOfType<Ready> ().AnimateReady ();
			NetworkroundStarted = true;
		}
	}

	void NextRound () {
		CallRpcNextRound ();
		if (winner) {
			return;
		}
		FindObjectOfType<Ready> ().AnimateReady ();
		NetworkroundStarted = true;
	}

	[ClientRpc]
	public void RpcRoundOver () {
		turnBar.gamePaused = true;
		animator.SetTrigger ("KO");
	}

	[ClientRpc]
	public void RpcNextRound () {
		// a decided match ends as leaving does (host stopped, game mode Normal), but with no ad of onDC's:
		// the title's AdManager shows a finished online match's one ad
		if (winner) {
			networkMgr.gameFinished = !networkMgr.botMatch;
			Data.data.gamemode = "Normal";
			networkMgr.StopClient ();
			networkMgr.StopServer ();
			networkMgr.ChangeToEndGameScene ();
			return;
		}
		GameObject.Find ("Battle Grid").GetComponent<StateManager> ().BoardReset ();
		GameObject.Find ("Disk Drive").GetComponent<Draw> ().ClearHand ();
		turnBar.fuel = 0;
	}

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

	public void CallRpcRoundOver () {
		if (!NetworkServer.active) {
			Debug.LogError ("RPC Function RpcRoundOver called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcRoundOver);
		networkWriter.Write (GetComponent<NetworkIdentity> ().netId);
		SendRPCInternal (networkWriter, 0, "RpcRoundOver");
	}

	public void CallRpcNextRound () {
		if (!NetworkServer.active) {
			Debug.LogError ("RPC Function RpcNextRound called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter ();
		networkWriter.Write ((short)0);
		networkWriter.Write ((short)2);
		networkWriter.WritePackedUInt32 ((uint)kRpcRpcNextRound);
		networkWriter.Write (GetComponent<NetworkIdentity> ().netId);
		SendRPCInternal (networkWriter, 0, "RpcNextRound");
	}
}
