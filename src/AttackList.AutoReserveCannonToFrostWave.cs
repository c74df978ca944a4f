/*
 * Spawns and configures the hit boxes for a networked fighter's attacks, and handles the move
 * state, sounds and effects around them. Most attacks come as a pair: a [Command] method that runs
 * on the server and forwards to a CallRpc method, and a [ClientRpc] method that runs on every
 * client and builds a local HitBox from the Prefabs/HitBox resource under the object named by
 * playerName. Every builder overwrites the shared hitBox, hitBoxScript, hitBoxTransform and
 * hitBoxCollider fields, so HitBoxDestroy, ColliderReset and HitStunHitBoxBreaker act only on the
 * most recent box. Every box's damage passes through DamageCalc, and auto attacks scale with
 * autoBuff, which CmdAutoBuff raises.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class AttackList : NetworkBehaviour 
{
    /// <summary>
    /// Runs on each client. Clears every trigger parameter on fxAnimator before setting the
    /// requested one, so a trigger set earlier and not yet consumed cannot fire after the new
    /// effect; fx should name a trigger on that animator.
    /// </summary>
    [ClientRpc]
    void RpcAnimateFX(string fx)
    {
        foreach (AnimatorControllerParameter param in fxAnimator.parameters)
        {
            if (param.type == AnimatorControllerParameterType.Trigger)
            {
                fxAnimator.ResetTrigger(param.name);
            }
        }
        fxAnimator.SetTrigger(fx);
    }

    /// <summary>
    /// Runs on the server. Raises autoBuff by one up to a cap of 5 and always resets autoTime to 0,
    /// even when already capped. Example: 4 becomes 5, and 5 stays 5. Since auto attacks use
    /// autoBuff * 10 as base damage, the cap holds that base at 50 or less.
    /// </summary>
    [Command]
    public void CmdAutoBuff()
    {
        Debug.Log("Auto Buffed");
        if (autoBuff < 5)
        {
            NetworkautoBuff = autoBuff + 1;
        }       
        NetworkautoTime = 0;
    }

    /// <summary>
    /// Maps auto codes -5 to -1 to a useCard code (the input times 11, so -3 becomes -33) and an
    /// animation, then clears canAttack. Any other value hits default and changes nothing, leaving
    /// canAttack as it was. Only the pike case also requests its sound here.
    /// </summary>
    public void AutoAttack(int auto)
    {
        switch (auto)
        {
            case -5:
                useCard = -55;
                AnimateAttack("pSwipe");
                player.canAttack = false;
                break;
            case -4:
                useCard = -44;
                AnimateAttack("pFireball");
                player.canAttack = false;
                break;
            case -3:
                useCard = -33;
                AnimateAttack("pAutoSword");
                player.canAttack = false;
                break;
            case -2:
                useCard = -22;
                AnimateAttack("pAutoPike");
                CallCmdAttackSFX("Pike");
                player.canAttack = false;
                break;
            case -1:
                useCard = -11;
                AnimateAttack("pAutoCannon");
                player.canAttack = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts the current box's decay with destroyTimer seconds. Does nothing when no box has been
    /// built or the last one is already destroyed, because Unity's == reports a destroyed object as
    /// null.
    /// </summary>
    public void HitBoxDestroy(float destroyTimer)
    {
        if (hitBox != null)
        {
            hitBoxScript.HitBoxDecay(destroyTimer);            
        }
        else if(hitBox == null)
        {
            return;
        }
    }

    /// <summary>
    /// Moves the current box to world y 9, keeping its x, and shrinks its collider to 1 by 1. It is
    /// skipped when there is no live box.
    /// </summary>
    public void ColliderReset()
    {
        if (hitBox != null)
        {
            hitBoxTransform.position = new Vector2(hitBoxTransform.position.x, 9);
            hitBoxCollider.size = new Vector2(1, 1);
        }     
    }

    /// <summary>
    /// Removes the current box only when it is reactable, so boxes built with reactable false, such
    /// as cannons, fireball, flux and backstab, survive. It is deactivated first because Destroy
    /// takes effect only at the end of the frame, while an inactive object stops colliding at once.
    /// </summary>
    public void HitStunHitBoxBreaker()
    {
        if (hitBox != null && hitBoxScript.reactable == true)
        {
            hitBox.gameObject.SetActive(false);
            Destroy(hitBox.gameObject);
        }
    }

    /// <summary>
    /// Spends 300 EX when the local EXDamage reads at least 300, sending -300 through
    /// CallCmdEXMeter and returning true. Below that nothing is spent and it returns false.
    /// Example: 450 returns true and sends -300; 299 returns false.
    /// </summary>
    public bool EX()
    {
        if (player.EXDamage >= 300)
        {
            player.CallCmdEXMeter(-300);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Restores movement and attacking locally at once and clears attackCooldown and
    /// canBeCountered, then asks the server to do the same. The server command only sets
    /// moveEnabled and canAttack, so the cooldown and counter flag are reset only on this side.
    /// </summary>
    public void moveReset()
    {
        player.moveEnabled = true;
        player.attackCooldown = 0;
        player.canAttack = true;
        player.canBeCountered = false;

        CallCmdMoveReset();
    }

    [Command]
    public void CmdMoveReset()
    {
        player.moveEnabled = true;
        player.canAttack = true;
    }

    /// <summary>
    /// Routes a sound to everyone through the server: AttackSFX calls CmdAttackSFX on the server,
    /// which calls RpcAttackSFX on each client.
    /// </summary>
    public void AttackSFX(string sound)
    {
        CallCmdAttackSFX(sound);
    }

    [Command]
    public void CmdAttackSFX(string snd)
    {
        RpcAttackSFX(snd);
    }

    /// <summary>
    /// Only the local player may taunt. The guard requires that attacking is allowed, the status is
    /// neither Iced nor Stun, the game is not paused, the turn is 1 or more, the cooldown is at
    /// least 0.2, and buttonMash is still false.
    /// </summary>
    public void Taunt()
    {
        if (!isLocalPlayer)
        {
            return;
        }
        if (player.canAttack == true && player.playerStatus != "Iced" && player.playerStatus != "Stun" && !turnBar.gamePaused
            && turnBar.turnNumberInt > 0 && player.attackCooldown >= 0.2f && buttonMash == false)
        {
            AnimateAttack(player.taunt);
            
            // Only taunt3 adds the Raging sound.
            if(player.taunt == "taunt3")
            {
                AttackSFX("Raging");
            }
            // ResetAttack is scheduled by name, so renaming that method silently stops this call.
            // Until buttonMash is cleared, it stays true and blocks repeat taunts.
            Invoke("ResetAttack", 0.2f);
            buttonMash = true;
        }

        

    }

    /// <summary>
    /// Runs on each client. It searches the scene for an AudioManager on every call and passes the
    /// sound name to its Play method unchanged.
    /// </summary>
    [ClientRpc]
    public void RpcAttackSFX(string s)
    {
        AudioManager am = FindObjectOfType<AudioManager>();
        am.Play(s);
    }

    /// <summary>
    /// With technician, a base of 50 or less gets a flat 30 added before it is multiplied; larger
    /// bases are only multiplied. Examples with multiplier 1: an auto attack at autoBuff 2 gives
    /// 20, or 50 with technician; reserve moves at 30 become 60; a 70 cannon stays 70; autoBuff 0
    /// gives 0, or 30 with technician.
    /// </summary>
    public int DamageCalc(int dmg, int multiplier)
    {
        if(player.technician == true)
        {
            if(dmg <= 50)
            {
                dmg += 30;
                return dmg * multiplier;
            }
            return dmg * multiplier;
        }
        return dmg * multiplier;
    }

    /// <summary>
    /// Server side of the auto cannon. It tells every client to build its own copy of the box.
    /// </summary>
    [Command]
    public void CmdAutoCannon()
    {
        CallRpcAutoCannon();
    }

    /// <summary>
    /// Builds a one-hit, non-reactable cannon box, 45 by 10, set 20 ahead along the player's
    /// rotation. It decays after 4 seconds and deals autoBuff * 10. Movement stays locked on each
    /// client until something such as moveReset restores it.
    /// </summary>
    [ClientRpc]
    public void RpcAutoCannon()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity)
            as GameObject;
        // Parenting keeps the world spawn point, but the localPosition set below replaces it, so
        // the box ends up placed relative to the player object. GameObject.Find returns null when
        // no object has the name playerName, and reading .transform then throws.
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.HitBoxDecay(4);
        hitBoxScript.cannonInitiated = true;
        hitBoxTransform = hitBox.transform;
        // Copying the owner's rotation makes the box's local offset point the way the player
        // faces.
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(20, 0);
        hitBoxCollider.size = new Vector2(45, 10);
        hitBoxScript.playerInt = playerNum;
        
        hitBoxScript.damageValue = DamageCalc(autoBuff * 10, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdAutoPike()
    {
        CallRpcAutoPike();
    }

    /// <summary>
    /// A thin, reactable thrust box, 125 by 1 and centred 65 ahead, that decays after 0.5 seconds.
    /// It does not copy the player's rotation.
    /// </summary>
    [ClientRpc]
    public void RpcAutoPike()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.HitBoxDecay(0.5f);
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(65, 0);
        hitBoxCollider.size = new Vector2(125, 1);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(autoBuff * 10, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdAutoSword()
    {
        CallRpcAutoSword();
    }

    /// <summary>
    /// A reactable 40 by 60 box set 51 ahead. It sets destroyTime to 0.5 and autoSwordInit instead
    /// of calling HitBoxDecay.
    /// </summary>
    [ClientRpc]
    public void RpcAutoSword()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.autoSwordInit = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(51, 0);
        hitBoxCollider.size = new Vector2(40, 60);
        hitBoxScript.destroyTime = 0.5f;
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(autoBuff * 10, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }


    [Command]
    public void CmdAutoFireball()
    {
        CallRpcAutoFireball();
    }

    /// <summary>
    /// A small non-reactable box, 14.5 by 10, placed 10 ahead and 12.5 up, with its collider offset
    /// down by 5. It has oneHit false, fireballInitiated, and destroyTime 10 in place of a
    /// HitBoxDecay call.
    /// </summary>
    [ClientRpc]
    public void RpcAutoFireball()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = false;
        hitBoxScript.fireballInitiated = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(10, 12.5f);
        hitBoxCollider.size = new Vector2(14.5f, 10);
        hitBoxCollider.offset = new Vector2(0, -5);
        hitBoxScript.destroyTime = 10f;
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(autoBuff * 10, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdAutoFlux()
    {
        CallRpcAutoFlux();
    }

    /// <summary>
    /// Matches the auto fireball except for a 10 by 10 size, a placement 5 ahead, and the
    /// fluxInitiated and wallBounce flags.
    /// </summary>
    [ClientRpc]
    public void RpcAutoFlux()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = false;
        hitBoxScript.fluxInitiated = true;
        hitBoxScript.wallBounce = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(5, 12.5f);
        hitBoxCollider.size = new Vector2(10, 10);
        hitBoxCollider.offset = new Vector2(0, -5);
        hitBoxScript.destroyTime = 10f;
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(autoBuff * 10, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdReserveCannon()
    {
        CallRpcReserveCannon();
    }

    /// <summary>
    /// Builds the same box as the auto cannon, but with a fixed base damage of 30 that does not
    /// scale with autoBuff.
    /// </summary>
    [ClientRpc]
    public void RpcReserveCannon()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.HitBoxDecay(4);
        hitBoxScript.cannonInitiated = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(20, 0);
        hitBoxCollider.size = new Vector2(45, 10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdReservePike()
    {
        CallRpcReservePike();
    }

    /// <summary>
    /// Matches the auto pike except that the thrust is 80 long instead of 125 and base damage is a
    /// fixed 30.
    /// </summary>
    [ClientRpc]
    public void RpcReservePike()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.HitBoxDecay(0.5f);
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(65, 0);
        hitBoxCollider.size = new Vector2(80, 1);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    /// <summary>
    /// Returns early unless it is running on the server, then tells the clients to build the sword.
    /// </summary>
    [Command]
    public void CmdReserveSword()
    {
        if(!isServer)
        {
            return;
        }
        CallRpcReserveSword();
    }

    /// <summary>
    /// Same shape and placement as the auto sword, marked reserveSwordInit, with a fixed base
    /// damage of 30.
    /// </summary>
    [ClientRpc]
    public void RpcReserveSword()
    {
        Debug.Log("RpcSword Called");
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.reserveSwordInit = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(51, 0);
        hitBoxCollider.size = new Vector2(40, 60);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.destroyTime = 0.5f;
    }

    [Command]
    public void CmdCannon()
    {
        CallRpcCannon();
    }

    /// <summary>
    /// Builds the same box as the auto cannon, flagged stunner and dealing 70. DamageCalc leaves
    /// that unchanged because it is above 50.
    /// </summary>
    [ClientRpc]
    public void RpcCannon()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.stunner = true;
        hitBoxScript.HitBoxDecay(4);
        hitBoxScript.cannonInitiated = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(20, 0);
        hitBoxCollider.size = new Vector2(45, 10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(70, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdPike()
    {
        CallRpcPike();
    }

    /// <summary>
    /// The reserve pike's 80 by 1 thrust with iceHit set and 100 base damage.
    /// </summary>
    [ClientRpc]
    public void RpcPike()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.iceHit = true;
        hitBoxScript.HitBoxDecay(0.5f);
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(65, 0);
        hitBoxCollider.size = new Vector2(80, 1);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(100, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdFadeSlash()
    {
        if (!isServer)
        {
            return;
        }
        CallRpcFadeSlash();
    }

    /// <summary>
    /// A sword-sized 40 by 60 box set far ahead at 160, marked swordInitiated, with 120 base damage
    /// and destroyTime 0.5.
    /// </summary>
    [ClientRpc]
    public void RpcFadeSlash()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.swordInitiated = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(160, 0);
        hitBoxCollider.size = new Vector2(40, 60);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(120, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.destroyTime = 0.5f;
    }

    [Command]
    public void CmdPlasmaFreeze()
    {
        CallRpcPlasmaFreeze();
    }

    /// <summary>
    /// Builds two non-reactable 25 by 10 boxes that last 20 seconds, one 21 below and one 21 above
    /// the player in local space (i = 0 gives -21, i = 1 gives 21). Afterwards the shared box
    /// fields point at the second box.
    /// </summary>
    [ClientRpc]
    public void RpcPlasmaFreeze()
    {
        player.moveEnabled = false;
        for(int i = 0; i < 2; i++)
        {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 0, 0), Quaternion.identity)
            as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = false;
            hitBoxScript.oneHit = false;
            hitBoxScript.HitBoxDecay(20f);
            hitBoxScript.destroyTime = 20f;
            hitBoxTransform = hitBox.transform;
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            hitBoxTransform.localPosition = new Vector2(20, -21 + (42 * i));
            hitBoxCollider.size = new Vector2(25, 10);

            // Runs right after placement, while hitBox still refers to the box just made, so
            // HitBoxDestroy trims only that box. A box with world y above 12 or below -50 decays
            // after 0.1 seconds. For example, with the player at world y 0, unrotated and
            // unscaled, the upper box at 21 is trimmed and the lower box at -21 stays.
            if(hitBoxTransform.position.y > 12 || hitBoxTransform.position.y < -50)
            {
                HitBoxDestroy(0.1f);
            }

            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(50, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            hitBoxScript.pfInitiated = true;
        }
    }

    [Command]
    public void CmdBackstab()
    {
        CallRpcBackstab();
    }

    /// <summary>
    /// Placed in world space rather than local: x 140 for player 1, -140 for player 2, y -20. Any
    /// other playerNum leaves it at the parented spawn point. It is tall (40 by 200), has knockback
    /// -1, decays after 9 seconds, and starts with its collider disabled, so it touches nothing
    /// until the collider is enabled.
    /// </summary>
    [ClientRpc]
    public void RpcBackstab()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.backstab = true;
        hitBoxTransform = hitBox.transform;
        hitBoxScript.HitBoxDecay(9f);
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        if (playerNum == 1)
        {
            hitBoxTransform.position = new Vector2(140, -20);
        }
        if (playerNum == 2)
        {
            hitBoxTransform.position = new Vector2(-140, -20);
        }
        hitBoxCollider.size = new Vector2(40, 200);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(70, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.knockback = -1;
        hitBoxCollider.enabled = false;
    }

    [Command]
    public void CmdGigatonPunch()
    {
        CallRpcGigatonPunch();
    }

    /// <summary>
    /// A small one-hit 10 by 10 box set 44 ahead, dealing 120 with knockback 6. Its lifetime comes
    /// from destroyTime 0.5 rather than HitBoxDecay.
    /// </summary>
    [ClientRpc]
    public void RpcGigatonPunch()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.destroyTime = 0.5f;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(44, 0);
        hitBoxCollider.size = new Vector2(10, 10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.destroyTime = 0.5f;
        hitBoxScript.damageValue = DamageCalc(120, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.knockback = 6;
    }

    [Command]
    public void CmdFlameDash()
    {
        CallRpcFlameDash();
    }

    /// <summary>
    /// A long 160 by 10 box centred 106 ahead, so it spans about 26 to 186 along the facing. It has
    /// 30 base damage and fireHit, and decays after 1 second.
    /// </summary>
    [ClientRpc]
    public void RpcFlameDash()
    {
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxScript.HitBoxDecay(1f);
        hitBoxCollider.size = new Vector2(160, 10);
        hitBoxTransform.localPosition = new Vector2(106, 0);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.fireHit = true;
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdUpperSwipe()
    {
        CallRpcUpperSwipe();
    }
    
    /// <summary>
    /// Builds three reactable 10 by 10 boxes in a rising line at local (0,-20), (50,0) and
    /// (100,20), each with 100 base damage and a 0.5 second decay. Only the middle box gets
    /// usInitiated, and afterwards the shared fields point at the last box.
    /// </summary>
    [ClientRpc]
    public void RpcUpperSwipe()
    {
        player.moveEnabled = false;
        for (int i = 0; i < 3; i++)
        {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = true;
            hitBoxScript.HitBoxDecay(0.5f);
            if (i == 1)
            {
                hitBoxScript.usInitiated = true;
            }
            hitBoxTransform = hitBox.transform;
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            hitBoxTransform.localPosition = new Vector2(50 * i, -20 + (20 * i));
            hitBoxCollider.size = new Vector2(10, 10);
            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(100, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
        }
    }

    [Command]
    public void CmdEmergencyRepair()
    {
        CallRpcEmergencyRepair();
    }

    /// <summary>
    /// Locks movement, then, unless the status is Burn, calls Damage with -150 and fires the
    /// emergencyRepair status trigger. It reaches the Player through GetComponentInParent rather
    /// than through the player field.
    /// </summary>
    [ClientRpc]
    public void RpcEmergencyRepair()
    {
        player.moveEnabled = false;
        if(player.playerStatus != "Burn")
        {
            GetComponentInParent<Player>().Damage(-150, -1);
            GetComponentInParent<Player>().statusFX.SetTrigger("emergencyRepair");
        }
    }

    [Command]
    public void CmdFrostWave()
    {
        CallRpcFrostWave();
    }

    /// <summary>
    /// Starts FrostWave by its name as a string, so renaming the coroutine breaks this call without
    /// a compile error.
    /// </summary>
    [ClientRpc]
    public void RpcFrostWave()
    {
        StartCoroutine("FrostWave");
    }

    /// <summary>
    /// Locks movement at once but builds the box only after 0.16 seconds. If this object is
    /// disabled or destroyed during the wait, Unity stops the coroutine and no box appears.
    /// </summary>
    IEnumerator FrostWave()
    {
        player.moveEnabled = false;
        yield return new WaitForSeconds(0.16f);
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity)
            as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.iceHit = true;
        hitBoxScript.HitBoxDecay(1);
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        // A 160 by 10 icy box centred 80 ahead, spanning from the player out to 160. It is
        // non-reactable, has 50 base damage and knockback 5, and decays after 1 second.
        hitBoxTransform.localPosition = new Vector2(80, 0);
        hitBoxCollider.size = new Vector2(160, 10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(50, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.knockback = 5;
    }

    /// <summary>
    /// Server side of the icicle tower, which only forwards to the clients through
    /// CallRpcIcicleTower.
    /// </summary>
    [Command]
    public void CmdIcicleTower()
    {
        CallRpcIcicleTower();
    }
}
