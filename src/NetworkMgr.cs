/*
 * Drives a two-player match over Unity's networking layer, either through the online matchmaker or
 * as a direct or local host/client session. The menu button cycles gameState, and onMP uses it to
 * pick a path: list public matches and join the first usable one or create a new one, start a
 * direct host, or join a direct host. A private state enum tracks progress, and the matchmaker
 * callbacks and disconnect handlers read it to decide whether to search again, tear down, or load
 * another scene. The password sent with create and join requests is the version text followed by
 * the typed match code. Names of matches this instance created or tried to join are kept so later
 * searches skip them.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Linq;
using System.Collections.Generic;
// Helper class for starting and stopping NetworkManager
public class NetworkMgr : NetworkManager {
	/// <summary>
	/// Matchmaker id saved when a match is created; sent with the destroy and drop-connection
	/// requests in onDC.
	/// </summary>
	private long networkId;
	/// <summary>
	/// Node id returned by a successful join; sent when the client drops its matchmaker connection.
	/// </summary>
	private long nodeId;
	public string end_game_scene, game_scene, disconnected_scene;
	public GameObject playerObjectPrefab;
	public GameObject spectatorPrefab;
	GameObject player;
	GameObject spectator;
	public EventSystem eventSystem;
	string playerName;
	/// <summary>
	/// Seat flags filled in order by OnServerAddPlayer and cleared when the host or client stops.
	/// </summary>
	public bool player1 = false, player2 = false;
	/// <summary>
	/// localGame marks direct, training and tutorial sessions, which onDC ends with
	/// StopClient/StopServer instead of matchmaker requests; botMatch makes the server spawn an
	/// unowned second player.
	/// </summary>
	public bool localGame = false, botMatch = false;
	public bool gameFinished = false;
	public Text roomName, placeHolder;
	public string password;
	public Animator loadingAnim;
	public Deck deck;
	public InputField matchCode;
	public InputField ipAddress;
	/// <summary>
	/// 0 = public matchmaking, 1 = direct host, 2 = direct client; ChangeState cycles it and onMP
	/// branches on it.
	/// </summary>
	public int gameState = 0;
	public Text connText;
	public string version;
	/// <summary>
	/// Names of matches this instance created or attempted; OnMatchList skips them.
	/// </summary>
	private HashSet<string> blacklist;
	private string joining_match_name;
	/// <summary>
	/// CLIENT_DISCONNECTED_IN_GAME counts as server because the host is still running after its
	/// client left, so onDC destroys the match rather than dropping a connection.
	/// </summary>
	public bool IsServer { get { return (
		state == NetworkCtrlState.HOSTING || state == NetworkCtrlState.PLAYING_AS_HOST
		|| state == NetworkCtrlState.HOSTED
		|| state == NetworkCtrlState.CLIENT_DISCONNECTED_IN_GAME) ; } }
	public bool IsDisconnected { get { return !IsConnected; } }
	/// <summary>
	/// True for every state except DISCONNECTED, including attempts still in progress.
	/// </summary>
	public bool IsConnected { get { return state != NetworkCtrlState.DISCONNECTED; } }

	private bool isBlacklisted(string name) {
		return blacklist.Contains(name);
	}

	enum NetworkCtrlState {
		DISCONNECTED,

		TRYING_TO_HOST,
		/// <summary>
		/// TRYING_TO_HOST is set when onMP runs while still connected, and OnDestroyMatch then
		/// creates a new match. TRYING_TO_DC is set when a disconnect is asked for while a request
		/// is pending, and OnMatchCreate then calls onDC again.
		/// </summary>
		TRYING_TO_DC,

		PLAYING_AS_HOST,
		HOSTING,
		HOSTED,
		CLIENT_DISCONNECTED_IN_GAME,

		PLAYING_AS_CLIENT,
		JOINING,
		JOINED,
		/// <summary>
		/// Set after a dropped or timed-out join; OnConnectionDrop sees it and starts a new search
		/// through onMP.
		/// </summary>
		REJOINING_NEW_GAME,
	}

	private NetworkCtrlState state;
	NetworkCtrlState getState() { return state; }

	/// <summary>
	/// Seconds a JOINING attempt may last before Update abandons it; Start sets it to 7, replacing
	/// any inspector value.
	/// </summary>
	public float joined_game_timeout;
	private float joined_ts;

	/// <summary>
	/// Logs the transition and mirrors it into a NetworkStateText label if one exists. Code that
	/// assigns state directly skips both.
	/// </summary>
	void chState(NetworkCtrlState s) {
		Debug.Log("Transitioning from " + state + " to " + s);
		state = s;
		GameObject o = GameObject.Find("NetworkStateText");
		if (o != null) {
			o.GetComponent<Text>().text = s.ToString();
		}
	}

	void Start() {
		chState(NetworkCtrlState.DISCONNECTED);
		joined_game_timeout = 7;
		blacklist = new HashSet<string>();
		if (roomName == null && GameObject.Find("MatchText") != null) {
			roomName = GameObject.Find("MatchText").GetComponent<Text>();
		}
		if (placeHolder == null && GameObject.Find("PlaceholderMatch") != null) {
			placeHolder = GameObject.Find("PlaceholderMatch").GetComponent<Text>();
		}
		// The trailing space separates the version from the match code in every password built
		// later.
		version = GameObject.Find("Version Text").GetComponent<Text>().text + " ";
		password = version + string.Empty;
		gameState = 0;
	}

	public void Stop() {
		onDC();
		SceneManager.LoadScene(0);
	}

	/// <summary>
	/// Entry point for the find/host button; needs a 40-card deck before any networking starts.
	/// </summary>
	public void onMP() { // pressed find/host match
		FindObjectOfType<AudioManager>().Play("MenuConfirm");
		// A wrong deck size moves the limit message into view, focuses its button and stops here.
		if (Data.data.deckList.Count != 40) { // check if deck is not size 40
			GameObject.Find("Deck Limit Message").transform.position = new Vector3(-5.0f, 20.0f, 0.0f);
			eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
			eventSystem.SetSelectedGameObject(GameObject.Find("DeckLimitButton"));
			return;
		}
		deck = GameObject.Find("Deck").GetComponent<Deck>();
		// Already connected: only records the intent, so that OnDestroyMatch can create a match
		// once the old one is gone.
		if (state != NetworkCtrlState.DISCONNECTED && state != NetworkCtrlState.REJOINING_NEW_GAME) {
			state = NetworkCtrlState.TRYING_TO_HOST;
			return;
			// attempting to connect to match and client is already connected to the network server
		}

		if (gameState == 0) { // find an online public match
			Debug.Log("Sending request for list of games");
			PlayerPrefs.SetString("CloudNetworkingId", "000000");
			StartMatchMaker();
			// Picks the matchmaking host for the saved region; any other region value leaves the
			// host that StartMatchMaker set.
			if (Data.data.region == "Automatic") {
				SetMatchHost("mm.unet.unity3d.com", matchPort, true);
			}
			if (Data.data.region == "North America") {
				SetMatchHost("us1-mm.unet.unity3d.com", matchPort, true);
			}
			if (Data.data.region == "Europe") {
				SetMatchHost("eu1-mm.unet.unity3d.com", matchPort, true);
			}
			if (Data.data.region == "Asia") {
				SetMatchHost("ap1-mm.unet.unity3d.com", matchPort, true);
			}
			matchMaker.SetProgramAppID((AppID)0);
			// Requests the first page of up to 10 matches with no name filter; OnMatchList handles
			// the reply.
			matchMaker.ListMatches(0, 10, string.Empty, OnMatchList);
			loadingAnim = GameObject.Find("Loading").GetComponent<Animator>();
			loadingAnim.SetTrigger("load");
			deck.gameSearch = true;
		} else if (gameState == 1) {
			StartupHost();
		} else if (gameState == 2) {
			JoinGame();
		} else {
			return;
		}
	}

	/// <summary>
	/// Shared teardown for leaving a search, a match or a local game; also reached from several
	/// network callbacks.
	/// </summary>
	public void onDC() { // player stops searching for match/disconnect from match
		FindObjectOfType<AudioManager>().Play("MenuDeny");
		if (localGame) {
			StopClient();
			StopServer();
			localGame = false;
			botMatch = false;
		} else {
			// A create or join request is still pending, so only the intent is recorded and the
			// rest is left to the pending callback.
			if (state == NetworkCtrlState.HOSTING || state == NetworkCtrlState.JOINING) {
				state = NetworkCtrlState.TRYING_TO_DC;
				return;
			}
			Debug.Log("Disconnecting all network activities");
			// The host destroys its match and a connected client drops its node. The replies
			// arrive later in OnDestroyMatch or OnConnectionDrop, which stop networking and settle
			// the state, but the title scene loads straight away.
			if (IsServer) {
				matchMaker.DestroyMatch((NetworkID)networkId, OnDestroyMatch);
			} else if (IsConnected) {
				var req = new DropConnectionRequest();
				req.networkId = (NetworkID)networkId;
				req.nodeId = (NodeID)(ushort)nodeId;
				matchMaker.DropConnection(req, OnConnectionDrop);
			}
			SceneManager.LoadScene(0);
		}
		if (loadingAnim != null) {
			loadingAnim.Stop(); // this prevents a bug that can occur if you were searching for a match and then press ESC while the loading bar is still moving. When this happens, it moves the buttons on the title screen while you are in the title screen, which may confuse players
		}

		// Shows an ad unless the mode was Training or Tutorial or ads are blocked, then resets the
		// mode, so the next call sees Normal.
		if (Data.data.gamemode != "Training" && Data.data.gamemode != "Tutorial" && Data.data.adBlock == false) {
			FindObjectOfType<AdManager>().ShowNormalAd();
		}
		Data.data.gamemode = "Normal";
	}

	// called when client disconnects from match
	void OnConnectionDrop(BasicResponse response) {
		// Once the client and matchmaker are stopped, a rejoin or a drop from the title screen
		// starts a new search; any other case settles as disconnected.
		StopClient();
		StopMatchMaker();
		Debug.Log("Client connection to match dropped");
		if (state == NetworkCtrlState.REJOINING_NEW_GAME) {
			onMP();
		} else if (state == NetworkCtrlState.JOINED && Application.loadedLevel == 0) {
			// After the client drops if we are currently in the title screnn, auto-
			// matchmake. If the screen is in-game or ending, don't do this.
			onMP();
		} else {
			chState(NetworkCtrlState.DISCONNECTED);
		}
	}

	// called when server disconnects player
	void OnDestroyMatch(BasicResponse response) {
		Debug.Log("Match destroyed");
		StopHost();
		StopMatchMaker();
		// The old match is gone, so a host request queued by onMP can now go ahead.
		if (state == NetworkCtrlState.TRYING_TO_HOST) {
			Debug.Log("Player tried to create a game while old game was being destroyed. Creating a new match.");
			createGame();
		} else if (state == NetworkCtrlState.CLIENT_DISCONNECTED_IN_GAME) {
			chState(NetworkCtrlState.DISCONNECTED);
			ChangeToDisconnectedScene();
		} else {
			chState(NetworkCtrlState.DISCONNECTED);
		}
	}

	/// <summary>
	/// Each match gets a GUID name, which is blacklisted at once so that this instance's own
	/// listing is skipped by OnMatchList. The size is 2, one host and one client.
	/// </summary>
	void createGame() {
		CreateMatchRequest matchRequest = new CreateMatchRequest();
		matchRequest.name = System.Guid.NewGuid().ToString(); // randomly generated room name, so that player can't join their own existing match
		matchRequest.size = 2;
		matchRequest.advertise = true; // tells the matchmaking server to add match to public list
		matchRequest.password = password;
		blacklist.Add(matchRequest.name);
		matchMaker.CreateMatch(matchRequest, OnMatchCreate);
		// just to make sure we are always connecting to the correct lobby location
		if (Data.data.region == "Automatic") {
			SetMatchHost("mm.unet.unity3d.com", matchPort, true);
		}
		if (Data.data.region == "North America") {
			SetMatchHost("us1-mm.unet.unity3d.com", matchPort, true);
		}
		if (Data.data.region == "Europe") {
			SetMatchHost("eu1-mm.unet.unity3d.com", matchPort, true);
		}
		if (Data.data.region == "Asia") {
			SetMatchHost("ap1-mm.unet.unity3d.com", matchPort, true);
		}
		chState(NetworkCtrlState.HOSTING);
	}

	/// <summary>
	/// Walks the list in order and joins the first match that is neither blacklisted nor full. For
	/// example, with [own GUID 1/2, other 2/2, other 1/2] the third is joined. A failed request, an
	/// empty list or a list where every entry is skipped all fall through to createGame.
	/// </summary>
	public override void OnMatchList(ListMatchResponse matchListResponse) {
		if (matchListResponse.success && matchListResponse.matches != null && matchListResponse.matches.Count != 0) {
			for (int i = 0; i != matchListResponse.matches.Count; i++) {
				if (isBlacklisted(matchListResponse.matches[i].name)) {
					Debug.Log("Skipping blacklisted match " + matchListResponse.matches[i].name);
					continue;
				}
				if (matchListResponse.matches[i].currentSize >= matchListResponse.matches[i].maxSize) {
					Debug.Log("Skipping full match " + matchListResponse.matches[i].name);
					continue;
				}

				joining_match_name = matchListResponse.matches[i].name;
				matchMaker.JoinMatch(matchListResponse.matches[i].networkId, password, OnMatchJoinedFirst);
				chState(NetworkCtrlState.JOINING);
				// Blacklisting before the reply means a failed or timed-out join will not choose
				// the same match again; joined_ts starts the timeout checked in Update.
				blacklist.Add(joining_match_name);
				joined_ts = Time.time;
				return;
			}
		}
		createGame();
	}

	/// <summary>
	/// A disconnect requested while creation was pending is finished here instead of hosting.
	/// </summary>
	public override void OnMatchCreate(CreateMatchResponse matchResponse) {
		if (state == NetworkCtrlState.TRYING_TO_DC) {
			onDC();
			return;
		}
		if (matchResponse.success) {
			Debug.Log("Create match succeeded");
			networkId = (long)matchResponse.networkId;
			// Lets the base NetworkManager start hosting on the new match before the state becomes
			// HOSTED.
			base.OnMatchCreate(matchResponse);
			chState(NetworkCtrlState.HOSTED);
		} else {
			Debug.LogError("Create match failed");
		}
	}

	/// <summary>
	/// Leaving JOINING for JOINED stops the Update timeout; nodeId is kept for a later drop
	/// request.
	/// </summary>
	private void OnMatchJoinedFirst(JoinMatchResponse matchJoin) {
		if (matchJoin.success) {
			Debug.Log("Join match succeeded");
			nodeId = (long)matchJoin.nodeId;
			chState(NetworkCtrlState.JOINED);
			base.OnMatchJoined(matchJoin);
			blacklist.Add(joining_match_name);
			joined_ts = Time.time;
		} else {
			Debug.LogError("Join match failed");
		}
	}

	/// <summary>
	/// During a join or a game, REJOINING_NEW_GAME makes OnConnectionDrop search again after onDC.
	/// In both branches, if a VS exists and neither side has 2 wins, the loss is recorded as a
	/// disconnect unless this side is the winner, and the data is saved.
	/// </summary>
	public override void OnClientDisconnect(NetworkConnection conn) {
		Debug.Log("OnClientDisconnect");
		if (state == NetworkCtrlState.JOINING || state == NetworkCtrlState.JOINED || state == NetworkCtrlState.PLAYING_AS_CLIENT) {
			chState(NetworkCtrlState.REJOINING_NEW_GAME);
				if (FindObjectOfType<VS> () != null && FindObjectOfType<VS> ().p1Wins != 2 && FindObjectOfType<VS> ().p2Wins != 2) {
				if (FindObjectOfType<VS> ().winner == false) {
					Data.data.disconnected = true;
				}
				Data.data.Save ();
			} 
			onDC();
			return;
		}
		if (FindObjectOfType<VS> () != null && FindObjectOfType<VS> ().p1Wins != 2 && FindObjectOfType<VS> ().p2Wins != 2) {
			if (FindObjectOfType<VS> ().winner == false) {
				Data.data.disconnected = true;
			}
			Data.data.Save ();
		} 
		base.OnClientDisconnect (conn);
		onDC();
	}

	// Create a client and connect to the server port
	void OnHostConnected(NetworkMessage msg) {
		Debug.Log("Host connected to own server");
		ClientScene.AddPlayer(msg.conn, 0);
	}
	/// <summary>
	/// A client leaving mid-game moves the host to CLIENT_DISCONNECTED_IN_GAME. onDC then destroys
	/// the match, and OnDestroyMatch loads the disconnected scene. Unlike OnClientDisconnect, this
	/// handler reads VS without checking for null.
	/// </summary>
	public override void OnServerDisconnect(NetworkConnection conn) {
		Debug.Log("A client has disconnected.");
		if (state == NetworkCtrlState.PLAYING_AS_HOST) {
			chState(NetworkCtrlState.CLIENT_DISCONNECTED_IN_GAME);
			if (FindObjectOfType<VS> ().p1Wins != 2 && FindObjectOfType<VS> ().p2Wins != 2) {
				if (FindObjectOfType<VS> ().winner == false) {
					Data.data.disconnected = true;
				}
				Data.data.Save ();
			} 
			onDC();
			return;
		}
		if (FindObjectOfType<VS> ().p1Wins != 2 && FindObjectOfType<VS> ().p2Wins != 2) {
			if (FindObjectOfType<VS> ().winner == false) {
				Data.data.disconnected = true;
			}
			Data.data.Save ();
		} 
		base.OnServerDisconnect (conn);
		onDC();
	}

	/// <summary>
	/// Picks the playing state from which side this instance is on.
	/// </summary>
	public void OnGameStarted() {
		chState(IsServer ? NetworkCtrlState.PLAYING_AS_HOST : NetworkCtrlState.PLAYING_AS_CLIENT);
	}

	public void ChangeToGameScene() {
		SceneManager.LoadScene(game_scene);
	}

	public void ChangeToEndGameScene() {
		SceneManager.LoadScene(end_game_scene);
		Data.data.DebugMsg(0);
	}

	public void ChangeToDisconnectedScene() {
		SceneManager.LoadScene(disconnected_scene);
		Data.data.DebugMsg(1);
	}

	/// <summary>
	/// Join timeout trace: with joined_ts = 12.0 and a 7-second timeout, the first frame after 19.0
	/// switches to rejoining and tears down, which leads to a new search. The menu buttons are also
	/// rebound every frame while scene 0 is loaded.
	/// </summary>
	void Update() {
		if (state == NetworkCtrlState.JOINING && Time.time - joined_ts > joined_game_timeout) {
			Debug.Log("Join game timeout");
			chState(NetworkCtrlState.REJOINING_NEW_GAME);
			onDC();
		}
		OnLevelWasLoaded (Application.loadedLevel);
	}

	/// <summary>
	/// Direct host on port 1985, with the same 40-card check as onMP.
	/// </summary>
	public void StartupHost() { // switch to player being the host with no client playing
		FindObjectOfType<AudioManager>().Play("MenuConfirm");
		if (Data.data.deckList.Count != 40) { // check if deck is not size 40
			GameObject.Find("Deck Limit Message").transform.position = new Vector3(-5.0f, 20.0f, 0.0f);
			eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
			eventSystem.SetSelectedGameObject(GameObject.Find("DeckLimitButton"));
			return;
		}
		deck = GameObject.Find("Deck").GetComponent<Deck>();
		SetPort();
		localGame = true;
		deck.gameSearch = true;
		NetworkManager.singleton.StartHost();
	}
	/// <summary>
	/// Connects to the address typed in the match code field on port 1985.
	/// </summary>
	public void JoinGame() { // switch to player being the host and a client
		FindObjectOfType<AudioManager>().Play("MenuConfirm");
		if (Data.data.deckList.Count != 40) { // check if deck is not size 40
			GameObject.Find("Deck Limit Message").transform.position = new Vector3(-5.0f, 20.0f, 0.0f);
			eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
			eventSystem.SetSelectedGameObject(GameObject.Find("DeckLimitButton"));
			return;
		}
		deck = GameObject.Find("Deck").GetComponent<Deck>();
		SetIPAddress();
		SetPort();
		localGame = true;
		deck.gameSearch = true;
		NetworkManager.singleton.StartClient();
	}

	/// <summary>
	/// Local bot game: localGame and botMatch make OnServerAddPlayer spawn the opponent, and the
	/// mode change stops onDC from showing an ad.
	/// </summary>
	public void StartTraining() {
		FindObjectOfType<AudioManager>().Play("MenuConfirm");
		NetworkManager.singleton.networkAddress = "pGyex6fR29gkdvx90";
		localGame = true;
		botMatch = true;
		Data.data.gamemode = "Training";
		NetworkManager.singleton.StartHost();
	}

	public void StartTutorial() {
		FindObjectOfType<AudioManager>().Play("MenuConfirm");
		NetworkManager.singleton.networkAddress = "8faPm7vHa1gZ3";
		localGame = true;
		botMatch = true;
		Data.data.gamemode = "Tutorial";
		NetworkManager.singleton.StartHost();
	}

	void SetIPAddress() {
		NetworkManager.singleton.networkAddress = roomName.text;
	}

	void SetPort() {
		NetworkManager.singleton.networkPort = 1985;
	}

	/// <summary>
	/// Only the title scene, index 0, has menu buttons to bind.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		if (level == 0) {
			SetupMenuSceneButtons();
		}
	}

	/// <summary>
	/// Removing existing listeners before adding keeps repeated calls, which happen every frame
	/// from Update, from stacking handlers.
	/// </summary>
	public void SetupMenuSceneButtons() { // setup buttons in the main menu
		if (GameObject.Find("TrainingButton") != null) {
			GameObject.Find("TrainingButton").GetComponent<Button>().onClick.RemoveAllListeners();
			GameObject.Find("TrainingButton").GetComponent<Button>().onClick.AddListener(StartTraining);
		}
		if (GameObject.Find("TutorialButton") != null) {
			GameObject.Find("TutorialButton").GetComponent<Button>().onClick.RemoveAllListeners();
			GameObject.Find("TutorialButton").GetComponent<Button>().onClick.AddListener(StartTutorial);
		}
		GameObject.Find("RoomButton").GetComponent<Button>().onClick.RemoveAllListeners();
		GameObject.Find("RoomButton").GetComponent<Button>().onClick.AddListener(ChangeState);
		if (GameObject.Find("RoomText") != null) {
			connText = GameObject.Find("RoomText").GetComponent<Text>();
		}
		if (GameObject.Find("MatchText") != null) {
			// For example, version "v " and code "abc" give the password "v abc".
			password = version + GameObject.Find("MatchText").GetComponent<Text>().text;
		}
		// Fallback when no password could be built: public mode uses the bare version, and direct
		// modes add localhost.
		if (password == null || password == string.Empty) {
			if (gameState == 0) {
				password = version + string.Empty;
			} else {
				password = version + "localhost";
			}
		}
	}

	void SetupOtherSceneButtons() {
		GameObject.Find("ButtonDisconnect").GetComponent<Button>().onClick.RemoveAllListeners();
		GameObject.Find("ButtonDisconnect").GetComponent<Button>().onClick.AddListener(onDC);
	}

	/// <summary>
	/// The first connection gets playerObjectPrefab on the left. In a bot match an unowned
	/// playerPrefab is spawned on the right and fills seat 2. Otherwise the next connection gets
	/// playerPrefab on the right, and every later connection gets a spectator.
	/// </summary>
	public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId) {
		if (player1 == false) {
			player = (GameObject)Instantiate(playerObjectPrefab, new Vector3(-78, -22, 0), Quaternion.identity);
			NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
			player1 = true;
			if (botMatch) { // the bot: a server object with no owner connection
				NetworkServer.Spawn((GameObject)Instantiate(playerPrefab, new Vector3(78, -22, 0), Quaternion.identity));
				player2 = true;
			}
		}
		else if (player2 == false) {
			player = (GameObject)Instantiate(playerPrefab, new Vector3(78, -22, 0), Quaternion.identity);
			NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
			player2 = true;
		}
		else { // if there is already a host and a client
			spectator = (GameObject)Instantiate(spectatorPrefab, new Vector3(-6.5f, 3, 0), Quaternion.identity);
			NetworkServer.AddPlayerForConnection(conn, spectator, playerControllerId);
		}
	}

	/// <summary>
	/// Clears the seats and local flags so the next session starts with both seats empty, then runs
	/// the shared teardown.
	/// </summary>
	public override void OnStopHost() {
		player1 = false;
		player2 = false;
		localGame = false;
		botMatch = false;
		onDC(); // call onDC so Data.data.gamemode is set to "Normal"
	}

	/// <summary>
	/// Clears the same seat and local flags as OnStopHost and stops the matchmaker, but does not
	/// run onDC.
	/// </summary>
	public override void OnStopClient() {
		player1 = false;
		player2 = false;
		localGame = false;
		botMatch = false;
		StopMatchMaker ();
	}

	/// <summary>
	/// Rebuilds the password from the typed match code.
	/// </summary>
	public void Password() {
		password = version + roomName.text;
	}

	public void ClearText() {
		password = version + string.Empty;
		roomName.text = string.Empty;
		placeHolder.text = "Enter Match Code";
	}

	/// <summary>
	/// Cycles 0 → 1 → 2 → 0; for example 2 becomes 3 and wraps to 0. Public mode clears the code,
	/// and both direct modes prefill localhost as the address and the password suffix.
	/// </summary>
	public void ChangeState() {
		gameState++;
		if (gameState == 3) {
			gameState = 0;
		}
		if (gameState == 0) { // find an online public match
			connText.text = "PUBLIC MATCH";
			roomName = GameObject.Find("MatchText").GetComponent<Text>();
			password = version + string.Empty;
			roomName.text = string.Empty;
			placeHolder = GameObject.Find("PlaceholderMatch").GetComponent<Text>();
			placeHolder.text = "Enter Match Code";
		}
		if (gameState == 1) { // host a direct game and start
			connText.text = "DIRECT HOST";
			roomName = GameObject.Find("MatchText").GetComponent<Text>();
			password = version + "localhost";
			roomName.text = "localhost";
			placeHolder = GameObject.Find("PlaceholderMatch").GetComponent<Text>();
			placeHolder.text = "localhost";
		}
		if (gameState == 2) { // join a direct game
			connText.text = "DIRECT CLIENT";
			roomName = GameObject.Find("MatchText").GetComponent<Text>();
			password = version + "localhost";
			roomName.text = "localhost";
			placeHolder = GameObject.Find("PlaceholderMatch").GetComponent<Text>();
			placeHolder.text = "localhost";
		}
	}
}
