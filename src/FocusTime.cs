/*
 * Slows one player's Chronos clock to quarter speed for four seconds of unpaused play: the
 * opponent's clock via CmdFocusTime and RpcFocusTime, or the caller's own clock via CmdFocusSelf
 * and RpcFocusSelf. A local-player call sends a Command to the server, which relays a ClientRpc so
 * that every client sets the clock scale and the focus flags. Each frame, Update accumulates
 * focusDuration while focused and unpaused; once it reaches 4, Update restores any slowed clock to
 * 1 and broadcasts RpcResetFocus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class FocusTime : NetworkBehaviour 
{
    public Player playerFocusing;
    public Chronos.Clock root;
    public Chronos.Clock p1Clock;
    public Chronos.Clock p2Clock;
    [SyncVar]
    public float timer;
    public TurnBar turnBar;

    public GameObject mFocus;
    public GameObject pFocus;
    public Animator focus1Animator;
    public Animator focus2Animator;

    /// <summary>
    /// Seconds of unpaused time since the current focus began, compared against 4 in Update.
    /// </summary>
    [SyncVar]
    public float focusDuration;

    [SyncVar]
    public bool isFocused;
    [SyncVar]
    public bool p1Focused;
    [SyncVar]
    public bool p2Focused;

    void Start()
    {
        focusDuration = 0;
        p1Focused = false;
        p2Focused = false;
    }

    void Update()
    {
        // References are looked up by name every frame, so "Turn Bar", "MFocus" and "PFocus" must
        // exist with these components, or the calls below throw.
        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();
        playerFocusing = GetComponent<Player>();

        root = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("Root");
        p1Clock = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("Player1");
        p2Clock = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("Player2");

        mFocus = GameObject.Find("MFocus");
        pFocus = GameObject.Find("PFocus");

        focus1Animator = mFocus.GetComponent<Animator>();
        focus2Animator = pFocus.GetComponent<Animator>();

        if (!turnBar.gamePaused)
        {
            // At 60 fps, deltaTime is about 0.0167, so about 240 unpaused frames pass before the
            // focus ends; paused frames add nothing.
            if (focusDuration < 4 && isFocused == true)
            {
                focusDuration = focusDuration + Time.deltaTime;
            }
            else
            {
                // This branch also runs on every idle frame, but the flag checks below keep the
                // reset RPC from being sent repeatedly.
                focusDuration = 0;
                isFocused = false;

                if (p1Focused == true)
                {
                    p1Clock.localTimeScale = 1;
                    p1Focused = false;
                    RpcResetFocus(1);
                }

                if (p2Focused == true)
                {
                    p2Clock.localTimeScale = 1;
                    p2Focused = false;
                    RpcResetFocus(2);
                }
            }
        }
    }

    [ClientRpc]
    public void RpcResetFocus(int p)
    {
        // Restores the named player's clock to normal speed and clears its flag on each client.
        if (p == 1)
        {
            p1Clock.localTimeScale = 1;
            p1Focused = false;
        }

        if (p == 2)
        {
            p2Clock.localTimeScale = 1;
            p2Focused = false;
        }
    }

    public void InitializeFocus()
    {
        Debug.Log("Focus Init");

        if(isLocalPlayer)
            CmdFocusTime();
    }

    //Focus for times
    [Command]
    public void CmdFocusTime()
    {
        // The guard returns early unless the code is running on the server.
        if (!isServer)
        {
            return;
        }

        RpcFocusTime();
    }

    [ClientRpc]
	public void RpcFocusTime()
    {
        // Player 1 slows the Player2 clock and triggers the PFocus indicator; player 2 does the
        // reverse with MFocus.
        if (playerFocusing.playerID == 1)
        {
            Debug.Log("Player2Slow");
            focusDuration = 0;
            p2Clock.localTimeScale = 0.25f;
            focus2Animator.SetTrigger("PFocus");
            p2Focused = true;
            isFocused = true;
        }

        if (playerFocusing.playerID == 2)
        {
            Debug.Log("Player1Slow");
            focusDuration = 0;
            p1Clock.localTimeScale = 0.25f;
            focus1Animator.SetTrigger("MFocus");
            p1Focused = true;
            isFocused = true;
        }
    }

    //Focus for User
    public void FocusSelf()
    {
        if(isLocalPlayer)
            CmdFocusSelf();
    }

    [Command]
    public void CmdFocusSelf()
    {
        if (!isServer)
        {
            return;
        }

        RpcFocusSelf();
    }

    [ClientRpc]
    public void RpcFocusSelf()
    {
        // Slows the caller's own clock instead, with no indicator animation.
        if (playerFocusing.playerID == 1)
        {
            Debug.Log("Player2Slow");
            focusDuration = 0;
            p1Clock.localTimeScale = 0.25f;
            p1Focused = true;
            isFocused = true;
        }

        if (playerFocusing.playerID == 2)
        {
            Debug.Log("Player1Slow");
            focusDuration = 0;
            p2Clock.localTimeScale = 0.25f;
            p2Focused = true;
            isFocused = true;
        }
    }

    //Reset Focus
    IEnumerator Wait(int player)
    {
        // WaitForSeconds counts Unity scaled time rather than the Chronos clock, and this
        // coroutine resets only the scale, not the focus flags.
        yield return new WaitForSeconds(4);
        if (player == 1)
        {
            p1Clock.localTimeScale = 1;
        }

        if (player == 2)
        {
            p2Clock.localTimeScale = 1;
        }
    }
}
