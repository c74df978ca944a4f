/*
 * A lobby-based network manager. It rewires the menu or disconnect buttons, starts a host or a
 * client, and hands out slots. The first two connections become players on the left and right, and
 * later ones become spectators. The flags player1 and player2 track lobby slots, and gamePlayer1
 * and gamePlayer2 track game slots. Stopping the host or client clears all four, and only the
 * second slot is freed when its connection drops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MainLobbyManager : NetworkLobbyManager
{
    public GameObject lobbyPlayerObjectPrefab;
    GameObject lobbyPlayer;
    public GameObject playerObjectPrefab;
    GameObject player;
    public GameObject spectatorPrefab;
    GameObject spectator;

    string playerName;
    public bool player1;
    public bool player2;
    public bool gamePlayer1;
    public bool gamePlayer2;
    NetworkConnection player2Connection;

    void Awake()
    {
    }

    void Update()
    {
        // Called every frame with the current scene index, so the buttons are rebound
        // continuously. The RemoveAllListeners calls stop handlers from piling up.
        OnLevelWasLoaded(Application.loadedLevel);
    }

    //--------------------------------------------------------------------------------
    // HOST MANAGEMENT
    //--------------------------------------------------------------------------------
    public void StartupHost()
    {
        NetworkManager.singleton.StartHost();
    }


    public void JoinGame()
    {
        SetIPAddress();
        NetworkManager.singleton.StartClient();
    }

    void SetIPAddress()
    {
        // GameObject.Find returns null when no object has that name, so the chained calls throw if
        // the input field is absent.
        string ipAddress = GameObject.Find("InputFieldIPAddress").transform.FindChild("Text").GetComponent<Text>().text;
        NetworkManager.singleton.networkAddress = ipAddress;
    }

    void SetPort()
    {
        NetworkManager.singleton.networkPort = 1985;
    }

    void OnLevelWasLoaded(int level)
    {
        // Scene 0 must contain ButtonStartHost and ButtonJoinGame. Every other scene must contain
        // ButtonDisconnect.
        if (level == 0)
        {
            SetupMenuSceneButtons();
        }
        else
        {
            SetupOtherSceneButtons();
        }
    }


    void SetupMenuSceneButtons()
    {
        GameObject.Find("ButtonStartHost").GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject.Find("ButtonStartHost").GetComponent<Button>().onClick.AddListener(StartupHost);


        GameObject.Find("ButtonJoinGame").GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject.Find("ButtonJoinGame").GetComponent<Button>().onClick.AddListener(JoinGame);
    }
    void SetupOtherSceneButtons()
    {
        GameObject.Find("ButtonDisconnect").GetComponent<Button>().onClick.RemoveAllListeners();
        // Disconnect calls StopHost, and StopHost in turn triggers the OnStopHost flag reset.
        GameObject.Find("ButtonDisconnect").GetComponent<Button>().onClick.AddListener(NetworkManager.singleton.StopHost);
    }



    //--------------------------------------------------------------------------------
    // CONNECTION MANAGEMENT
    //--------------------------------------------------------------------------------

    public override GameObject OnLobbyServerCreateLobbyPlayer(NetworkConnection conn, short playerControllerId)
    {
        // Both lobby slots spawn at the same position. Only the second connection is remembered,
        // so OnServerDisconnect can free that slot.
        if (!player1)
        {
            lobbyPlayer = (GameObject)Instantiate(lobbyPlayerObjectPrefab, new Vector2(-600, -22), Quaternion.identity);
            player1 = true;
            return lobbyPlayer;
        }
        else if (!player2)
        {
            lobbyPlayer = (GameObject)Instantiate(lobbyPlayerObjectPrefab, new Vector2(-600, -22), Quaternion.identity);
            player2 = true;
            player2Connection = conn;
            return lobbyPlayer;
        }
        else
        {
            // A third or later connection gets a spectator, and no flag changes.
            spectator = (GameObject)Instantiate(spectatorPrefab, new Vector2(-6.5f, 3f), Quaternion.identity);
            return spectator;
        }
        
    }
    /// <summary>
    /// Game players mirror each other at x = -78 and x = 78. Once both game flags are set, later
    /// calls return spectators.
    /// </summary>
    public override GameObject OnLobbyServerCreateGamePlayer(NetworkConnection conn, short playerControllerId)
    {
        if (!gamePlayer1)
        {
            player = (GameObject)Instantiate(playerObjectPrefab, new Vector2(-78, -22), Quaternion.identity);
            gamePlayer1 = true;
            return player;
        }
        else if (!gamePlayer2)
        {
            player = (GameObject)Instantiate(playerObjectPrefab, new Vector2(78, -22), Quaternion.identity);
            gamePlayer2 = true;
            return player;
        }
        else
        {
            spectator = (GameObject)Instantiate(spectatorPrefab, new Vector2(-6.5f, 3f), Quaternion.identity);
            return spectator;
        }
    }

    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
        // In the lobby scene the base class builds the player through
        // OnLobbyServerCreateLobbyPlayer. Outside it, slots come from the same player1 and player2
        // flags that the lobby callbacks also set.
        if (Application.loadedLevelName == lobbyScene)
        {
            base.OnServerAddPlayer(conn, playerControllerId);
            return;
        }
        //--------------------------------------------------------------------------------
        // FIRST CONNECTED 
        //--------------------------------------------------------------------------------
        if (!player1)
        {
            player = (GameObject)Instantiate(playerObjectPrefab, new Vector2(-78, -22), Quaternion.identity);
            NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
            player1 = true;
        }
        //--------------------------------------------------------------------------------
        // SECOND CONNECTED 
        //--------------------------------------------------------------------------------
        else
        {
            if (!player2)
            {
                player = (GameObject)Instantiate(playerObjectPrefab, new Vector2(78, -22), Quaternion.identity);
                NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
                player2 = true;
                player2Connection = conn;
            }
            else
            {
                spectator = (GameObject)Instantiate(spectatorPrefab, new Vector2(-6.5f, 3f), Quaternion.identity);
                NetworkServer.AddPlayerForConnection(conn, spectator, playerControllerId);
            }
        }
    }

    public override void OnServerDisconnect(NetworkConnection conn)
    {
        // Only the second slot is released. The first stays taken until the host or client stops,
        // so a rejoining player fills slot 2.
        if (conn == player2Connection)
        {
            player2 = false;
            gamePlayer2 = false;
        }
        base.OnServerDisconnect(conn);
    }

    public override void OnStopHost()
    {
        // Clearing every flag lets the next session assign slots from the first one again.
        player1 = false;
        player2 = false;
        gamePlayer1 = false;
        gamePlayer2 = false;
    }
    public override void OnStopClient()
    {
        player1 = false;
        player2 = false;
        gamePlayer1 = false;
        gamePlayer2 = false;
    }

    public void ManualDisconnect()
    {
        NetworkManager.singleton.StopHost();
    }



}
