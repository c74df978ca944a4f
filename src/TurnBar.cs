/*
 * The turn bar in the battle scene ("Turn Bar"). The server fills the bar while the game runs; in a
 * round's first turn and each time the bar is full the Disk Drive may be opened once (OpenDrive),
 * which pauses the game on every client, adds fuel and draws cards. Collect, Manage and Discard spend
 * fuel in the Drive; Run marks the local player ready, and once both are ready the Ready animation
 * starts the next turn (Ready.ReadyCall -> RpcRoundStart).
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// The seven SyncVar fields below use dirty bits 1, 2, 4, 8, 16, 32 and 64 in declaration order.
/// </summary>
public class TurnBar : NetworkBehaviour
{
    //Pauses timers and motion
    public bool gamePaused = true;

    public int fuel;

    [SyncVar]
    public bool p1ready;

    [SyncVar]
    public bool p2ready;

    [SyncVar]
    public float turnTimer;

    [SyncVar]
    public int turnNumberInt;

    [SyncVar]
    public float timeConverted;

    //Openable once from the round's first turn, as BoardReset leaves it
    [SyncVar]
    public bool driveEnabled = true;

    [SyncVar]
    public int driveCount = 1;

    public Text turnNumber;
    public EnergyBar turnTimeLimit;

    public bool manageBool;
    public bool discardBool;
    public Button manageButton;
    public Button discardButton;
    public Image manageCheck;
    public Image discardCheck;

    public bool editCards;
    public int collectCard;

    //Serialized: seconds to fill the bar and fuel added at each Drive opening
    public float turnLength = 15f;
    public int fuelPerTurn = 10;

    //The CMD Prompt panel, shown while the Drive is open
    public GameObject cmdPrompt;

    public Draw draw;
    float turnSpeed = 1f;

    void Start()
    {
        draw = GameObject.Find("Disk Drive").GetComponent<Draw>();
    }

    void Update()
    {
        //The tutorial's "space" step: the Space key opens the CMD Prompt
        if (Input.GetKeyDown(KeyCode.Space))
            OpenDrive();

        //The server fills the bar; when full the Drive can be opened and the bar holds
        if (isServer && !gamePaused && turnNumberInt > 0 && turnTimer < turnLength)
        {
            NetworkturnTimer = turnTimer + Time.deltaTime * turnSpeed;
            if (turnTimer >= turnLength)
            {
                NetworkturnTimer = turnLength;
                NetworkdriveEnabled = true;
                NetworkdriveCount = 1;
            }
            NetworktimeConverted = turnTimer / turnLength;
        }

        turnTimeLimit.SetValueF(timeConverted);
    }

    public void ResetCollect()
    {
        collectCard = 0;
    }

    [ClientRpc]
    public void RpcRoundStart()
    {
        gamePaused = false;
        editCards = false;
        manageBool = false;
        discardBool = false;
        manageCheck.enabled = false;
        discardCheck.enabled = false;
        cmdPrompt.SetActive(false);
        turnSpeed = 1f;

        //The turn that starts now
        turnNumber.text = (turnNumberInt + 1).ToString();
        if (turnNumberInt + 1 >= 15)
            turnNumber.color = new Color(1, 0, 0, 1);

        draw.ShowHand();

        if (isServer)
        {
            NetworkturnNumberInt = turnNumberInt + 1;
            NetworkturnTimer = 0;
            NetworktimeConverted = 0;
        }
    }

    [ClientRpc]
    public void RpcTurnSpeed(float speed)
    {
        turnSpeed = speed;
    }

    //Opens the Disk Drive (CMD Prompt) for both players
    public void OpenDrive()
    {
        CmdOpenDrive();
    }

    [Command]
    public void CmdOpenDrive()
    {
        if (driveEnabled && driveCount > 0 && !gamePaused)
        {
            NetworkdriveCount = driveCount - 1;
            NetworkdriveEnabled = false;
            RpcOpenDrive();
        }
    }

    [ClientRpc]
    public void RpcOpenDrive()
    {
        gamePaused = true;
        editCards = true;
        fuel = fuel + fuelPerTurn;
        if (fuel > 30)
            fuel = 30;
        manageButton.interactable = true;
        discardButton.interactable = true;

        draw.activeCards = 5 + collectCard;
        draw.DrawCard();
        cmdPrompt.SetActive(true);

        if (Data.data.gamemode == "Tutorial")
            GameObject.Find("Battle Menu").GetComponent<Tutorial>().space = true;
    }

    //Spend 3 Fuel to unlock one card slot
    public void Collect()
    {
        if (fuel >= 3 && collectCard < 5)
        {
            fuel = fuel - 3;
            collectCard++;
            draw.DisplayDraw();
        }
    }

    //Arms or disarms Manage; Draw.ManageTrigger spends it
    public void Manage()
    {
        if (fuel >= 2)
        {
            manageBool = !manageBool;
            discardBool = false;
            manageCheck.enabled = manageBool;
            discardCheck.enabled = false;
        }
    }

    //Arms or disarms Discard; Draw.DiscardTrigger spends it
    public void Discard()
    {
        discardBool = !discardBool;
        manageBool = false;
        discardCheck.enabled = discardBool;
        manageCheck.enabled = false;
    }

    //Closes the local player's card editing and tells the server it is ready
    public void Run()
    {
        if (!editCards)
            return;

        editCards = false;
        if (Data.data.gamemode == "Tutorial")
            GameObject.Find("Battle Menu").GetComponent<Tutorial>().run = true;

        CmdReady(draw.player.playerID);
    }

    [Command]
    public void CmdReady(int playerID)
    {
        if (playerID == 1)
            Networkp1ready = true;
        else
            Networkp2ready = true;

        //The Training and Tutorial bot is always ready
        bool botReady = FindObjectOfType<NetworkMgr>().botMatch;
        if (p1ready && (p2ready || botReady))
            FindObjectOfType<Ready>().AnimateReady();
    }

    public bool Networkp1ready
    {
        get
        {
            return p1ready;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref p1ready, 1);
        }
    }

    public bool Networkp2ready
    {
        get
        {
            return p2ready;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref p2ready, 2);
        }
    }

    public float NetworkturnTimer
    {
        get
        {
            return turnTimer;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref turnTimer, 4);
        }
    }

    public int NetworkturnNumberInt
    {
        get
        {
            return turnNumberInt;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref turnNumberInt, 8);
        }
    }

    public float NetworktimeConverted
    {
        get
        {
            return timeConverted;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref timeConverted, 16);
        }
    }

    public bool NetworkdriveEnabled
    {
        get
        {
            return driveEnabled;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref driveEnabled, 32);
        }
    }

    public int NetworkdriveCount
    {
        get
        {
            return driveCount;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref driveCount, 64);
        }
    }
}
