/*
 * Coordinates the ready step of a networked round: the server starts the round over RPC, both
 * ready flags are reset, and every client plays a ready sound while only the server sets the
 * animation trigger.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Ready : NetworkBehaviour
{
    public TurnBar turnBar;
    public Animator animator;
    public bool readyCount;

    void Start()
    {
        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();
        animator = GetComponent<Animator>();
        readyCount = true;
    }

    public void ReadyCall()
    {
        if (isServer)
            turnBar.RpcRoundStart();

        turnBar.Networkp1ready = false;
        turnBar.Networkp2ready = false;
    }

    public void AnimateReady()
    {
        Debug.Log("AnimReady called");
        RpcAnimateReady();
    }

    [ClientRpc]
    public void RpcAnimateReady()
    {

        FindObjectOfType<AudioManager>().Play("Ready");

        if (!isServer)
            return;

        // Turn 14 sets Ready; turn 15 or later sets Danger.
        if (turnBar.turnNumberInt < 15)
            animator.SetTrigger("Ready");
        else
            animator.SetTrigger("Danger");
        Debug.Log("RPCAR called");

    }

    public void GlitchFX(float fx)
    {
        // One value sets all three glitch effects together.
        DigitalGlitch.dGlitch.intensity = fx;
        AnalogGlitch.aGlitch.scanLineJitter = fx;
        AnalogGlitch.aGlitch.colorDrift = fx;
    }
}
