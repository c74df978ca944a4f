/*
 * The turn bar in the battle scene ("Turn Bar"). Declares the members the battle scripts use; the turn
 * cycle (timer, Drive, Run) comes with the battle's issues.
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

    [SyncVar]
    public bool driveEnabled;

    [SyncVar]
    public int driveCount;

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

    public void ResetCollect()
    {
        collectCard = 0;
    }

    [ClientRpc]
    public void RpcRoundStart()
    {

    }

    [ClientRpc]
    public void RpcTurnSpeed(float speed)
    {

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
