/*
 * Reads the attack keys for the locally controlled player and turns each press into an animation
 * trigger, turning off the player's movement as it does so. Its network serialization overrides
 * write and read no data.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PlayerAttack : NetworkBehaviour {
    Animator animator;
    Player player;

    void Start() {
        animator = GetComponent<Animator>();
        player = GetComponent<Player>();
    }

    void Update() {
        // Copies of players owned by other clients skip input, so only the owning client's
        // keyboard drives this player.
        if (!isLocalPlayer) {
            return;
        }

        // A, S and D are checked separately, so pressing several keys in one frame sets several
        // triggers.
        if(player.canAttack) {
            if(Input.GetKeyDown(KeyCode.A)){
                player.moveEnabled = false;
                animator.SetTrigger("pPike");
            }
            if(Input.GetKeyDown(KeyCode.S)){
                player.moveEnabled = false;
                animator.SetTrigger("pSword");
            }
            if(Input.GetKeyDown(KeyCode.D)){
                player.moveEnabled = false;
                animator.SetTrigger("pCannon");
            }
        }
    }

    void UNetVersion() {}

    /// <summary>
    /// Writes nothing and returns false, which tells the networking layer this component has no
    /// state to send.
    /// </summary>
    public override bool OnSerialize(NetworkWriter writer, bool forceAll){
        bool wroteSyncVar = false;

        return wroteSyncVar;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState){
    }
}
