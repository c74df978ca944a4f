/*
 * A network manager without a lobby. It uses port 1985 for hosting and for joining, reads the join
 * address from an input field, and rebinds the scene buttons every frame. The first connection
 * gets a player on the left and the second a player on the right. Any later connection gets a
 * spectator. Flags that mark the two slots are cleared when the host or client stops, and the
 * second is cleared when its connection drops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MainNetworkManager : NetworkManager {

    public GameObject playerObjectPrefab;

    public GameObject spectatorPrefab;
    GameObject player;
    GameObject spectator;

    string playerName;
    public bool player1;
    public bool player2;
    NetworkConnection player2Connection;


    void Update()
    {
        OnLevelWasLoaded(Application.loadedLevel);
    }

    //--------------------------------------------------------------------------------
    // HOST MANAGEMENT
    //--------------------------------------------------------------------------------
    public void StartupHost()
    {
        // The port is set before StartHost so the host listens on the same fixed port that
        // JoinGame sets on clients.
        SetPort();
        NetworkManager.singleton.StartHost();
    }


    public void JoinGame()
    {
        SetIPAddress();
        SetPort();
        NetworkManager.singleton.StartClient();
    }

    void SetIPAddress()
    {
        // Reads whatever text the input field shows. It throws if no object named
        // InputFieldIPAddress exists.
        string ipAddress = GameObject.Find("InputFieldIPAddress").transform.FindChild("Text").GetComponent<Text>().text;
        NetworkManager.singleton.networkAddress = ipAddress;
    }

    void SetPort()
    {
        NetworkManager.singleton.networkPort = 1985;
    }

    void OnLevelWasLoaded(int level)
    {
        // Scene 0 must hold the host and join buttons, and other scenes must hold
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
        GameObject.Find("ButtonDisconnect").GetComponent<Button>().onClick.AddListener(NetworkManager.singleton.StopHost);
    }



    //--------------------------------------------------------------------------------
    // CONNECTION MANAGEMENT
    //--------------------------------------------------------------------------------



    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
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
                // The second slot instantiates the inherited playerPrefab field, while the first
                // slot uses playerObjectPrefab.
                player = (GameObject)Instantiate(playerPrefab, new Vector2(78, -22), Quaternion.identity);
                NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
                player2 = true;
                player2Connection = conn;
            }
            else
            {
                // With both slots taken, every further connection is given a spectator at a fixed
                // spot.
                spectator = (GameObject)Instantiate(spectatorPrefab, new Vector2(-6.5f, 3f), Quaternion.identity);
                NetworkServer.AddPlayerForConnection(conn, spectator, playerControllerId);
            }
        }
    }

    public override void OnServerDisconnect(NetworkConnection conn)
    {
        // Only the second slot is freed, so the first stays marked until OnStopHost or
        // OnStopClient runs.
        if (conn == player2Connection)
        {
            player2 = false;
        }
        base.OnServerDisconnect(conn);
    }

    public override void OnStopHost()
    {
        player1 = false;
        player2 = false;
    }
    public override void OnStopClient()
    {
        player1 = false;
        player2 = false;
    }

    public void ManualDisconnect()
    {
        NetworkManager.singleton.StopHost();
    }
}
