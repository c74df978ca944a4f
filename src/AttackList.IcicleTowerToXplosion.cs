/*
 * Builds the hit boxes for a set of networked fighter attacks. Each Cmd method runs on the server
 * and only calls its Rpc counterpart, which then runs on every client. Each client spawns HitBox
 * prefabs from Resources and usually parents them under the player object found by playerName. It
 * then sets their position, collider size, damage, stun and behaviour flags. The shared fields
 * hitBox, hitBoxScript, hitBoxTransform and hitBoxCollider hold whichever box was spawned last, so
 * each Rpc must assign them in order before configuring them. Side is mirrored by player number,
 * with 1 facing +x and 2 facing -x.
 */
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.Networking;

public partial class AttackList : NetworkBehaviour {
    /// <summary>
    /// Spawns five 10x10 ice boxes in world space, taking the caster's position once at the start.
    /// With playerNum 1, boxes 1 to 3 form a row at x+104, x+156 and x+208 on the player's height.
    /// Boxes 4 and 5 sit above and below the middle one, at x+156 with y+21 and y-21. Player 2 gets
    /// the same layout mirrored to negative x.
    /// </summary>
    [ClientRpc]
    public void RpcIcicleTower() {
        // Movement is locked here and is not restored anywhere in this method.
        player.moveEnabled = false;
        var playerPos = player.transform.position.x;
        var playerHeight = player.transform.position.y;

        // The loop runs i = 1..5, and i selects the slot in the layout.
        for(int i = 1; i < 6; i++) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            // Reparenting keeps the box's world position, so the box stays at the spawn point
            // (0,3,0) until it is moved below. It stays there if playerNum is neither 1 nor 2.
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = false;
            hitBoxScript.HitBoxDecay(4f);
            hitBoxScript.iceHit = true;
            hitBoxScript.grounded = true;
            hitBoxScript.frostWaveInit = true;
            hitBoxTransform = hitBox.transform;
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            // Row slots use 52*i plus 52, so i=1 gives 104, i=2 gives 156 and i=3 gives 208 units
            // from the player.
            if(i < 4){
                if(playerNum == 1) {
                    hitBoxTransform.position = new Vector2(playerPos + (52 * i) + 52, playerHeight);
                }
                
                else if(playerNum == 2) {
                    hitBoxTransform.position = new Vector2(playerPos + (52 * i) * -1 - 52, playerHeight);
                }
            }
            else if(i < 5 && i > 3)
            {
                if(playerNum == 1) {
                    hitBoxTransform.position = new Vector2(playerPos + 156, playerHeight + 21);
                }
                
                else if(playerNum == 2) {
                    hitBoxTransform.position = new Vector2(playerPos + (-156), playerHeight + 21);
                }
            }
            else if(playerNum == 1) {
                hitBoxTransform.position = new Vector2(playerPos + 156, playerHeight - 21);
            }
             
            else if(playerNum == 2) {
                hitBoxTransform.position = new Vector2(playerPos + (-156), playerHeight - 21);
            }
           
            
            hitBoxCollider.size = new Vector2(10, 10);
            hitBoxScript.playerInt = playerNum;
            // Base value 200 with a second argument of 1; the final amount comes from DamageCalc.
            hitBoxScript.damageValue = DamageCalc(200,1);
            hitBoxScript.grounded = true;
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 2;
            // Boxes that fall outside the vertical band from -50 to 12 are removed after 0.1s and
            // lose frostWaveInit. For example, with the player at y=0, the upper box at y=21 is
            // removed, while the lower box at y=-21 stays.
            if(hitBoxTransform.position.y > 12 || hitBoxTransform.position.y < -50) {
                HitBoxDestroy(0.1f);
                hitBoxScript.frostWaveInit = false;
            }                     
        }
    }

    [Command]
    public void CmdFlamewreath() {
        RpcFlamewreath();
    }

    [ClientRpc]
    public void RpcFlamewreath() {
        // The coroutine is started by its string name, so it is resolved at run time against a
        // method of that exact name.
        StartCoroutine("ExampleB");
    }

    IEnumerator Flamewreath() {
        // Iterates i = 3 and 4, waiting 0.5s each time, so it runs for about one second.
        for (int i = 3; i < 5; i++) {
            yield return new WaitForSeconds(0.5f);


        }
    }


    //Magnet Pull Attack
    [Command]
    public void CmdMagnetPull() {
        RpcMagnetPull();
    }


    [ClientRpc]
    public void RpcMagnetPull() {
        // Spawns one stunning box in front of the player, 80 wide at local x 75. Its knockback of
        // -2 has the opposite sign of the forward pushes in RushIn and Shockwave.
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.stunner = true;
        hitBoxTransform = hitBox.transform;
        // Called right after the new box is stored in the shared fields and before its other
        // settings are made.
        HitBoxDestroy(0.66f);
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(75, 0);
        hitBoxCollider.size = new Vector2(80, 10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
        hitBoxScript.knockback = -2;
    }

    //Block Attack
    [Command]
    public void CmdSafetyBlock() {
        RpcSafetyBlock();
    }

    [ClientRpc]
    public void RpcSafetyBlock() {
        // Creates a standing block object with 200 health and no damage. At most one block per
        // player is kept at a time.
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.hitboxSwitch = true;
        hitBoxScript.reactable = false;
        hitBoxScript.safetyBlock = true;
        hitBoxScript.isObject = true;
        hitBoxScript.grounded = true;
        // The tag and layer 13 mark the box as an object rather than a normal attack.
        hitBox.tag = "Object";
        hitBox.layer = 13;
        // A block with this player's name is found and destroyed before the new box is renamed.
        // The new box is still named as a clone at that point, so the search cannot return it.
        if (player.playerID == 1)
        {
            if (GameObject.Find("P1 Block") != null)
            {
                GameObject.Find("P1 Block").GetComponent<HitBox>().DestroyBlock();
            }
            hitBoxScript.gameObject.name = "P1 Block";
        }
        // This uses player.playerID rather than playerNum. An ID other than 1 or 2 leaves the box
        // unnamed and never replaces an older block.
        if (player.playerID == 2)
        {
            if (GameObject.Find("P2 Block") != null)
            {
                GameObject.Find("P2 Block").GetComponent<HitBox>().DestroyBlock();
            }
            hitBoxScript.gameObject.name = "P2 Block";
        }
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(53, 0);
        hitBoxCollider.size = new Vector2(43, 10);
        hitBoxScript.objectHealth = 200;
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = 0;
        // A destroyTime of -1 takes the place of a HitBoxDecay call, so no decay timer is started
        // here.
        hitBoxScript.destroyTime = -1;
    }

    //Lightning Crash Attack
    [Command]
    public void CmdLightningCrash() {
        RpcLightningCrash();
    }

    [ClientRpc]
    public void RpcLightningCrash() {
        // Spawns four stunning 10x10 boxes, with the caster's position taken once. For player 1
        // they land at x+104 and x+208 (both at y+21), then at x+156 (y) and x+156 (y-21). Player
        // 2 gets the mirrored layout.
        player.moveEnabled = false;
        var playerPos = player.transform.position.x;
        var playerHeight = player.transform.position.y;

        for (int i = 1; i < 5; i++) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = false;
            hitBoxScript.grounded = true;
            hitBoxScript.HitBoxDecay(1.5f);
            hitBoxScript.stunner = true;
            hitBoxTransform = hitBox.transform;
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            switch (i) {
                case 1:
                    if(playerNum == 1) {
                        // Case 1 gives 52*1 + 52 = 104 to the side.
                        hitBoxTransform.position = new Vector2(playerPos + (52 * i) + 52, playerHeight + 21);
                    }
                
                    else if(playerNum == 2) {
                        hitBoxTransform.position = new Vector2(playerPos + (52 * i) * -1 - 52, playerHeight + 21);
                    }
                    break;
                case 2:
                    if(playerNum == 1) {
                        // Case 2 gives 52*2 + 104 = 208 to the side, twice the distance of case 1.
                        hitBoxTransform.position = new Vector2(playerPos + (52 * i) + 104, playerHeight + 21);
                    }
                
                    else if(playerNum == 2) {
                        hitBoxTransform.position = new Vector2(playerPos + (52 * i) * -1 - 104, playerHeight + 21);
                    }
                    break;
                case 3:
                    if(playerNum == 1) {
                        hitBoxTransform.position = new Vector2(playerPos + 156, playerHeight);
                    }
                
                    else if(playerNum == 2) {
                        hitBoxTransform.position = new Vector2(playerPos + (-156), playerHeight);
                    }
                    // Only the box at player height gets the lightningCrash flag.
                    hitBoxScript.lightningCrash = true;
                    break;
                case 4:
                    if(playerNum == 1) {
                        hitBoxTransform.position = new Vector2(playerPos + 156, playerHeight - 21);
                    }
             
                    else if(playerNum == 2) {
                        hitBoxTransform.position = new Vector2(playerPos + (-156), playerHeight - 21);
                    }
                    break;
            }
            hitBoxCollider.size = new Vector2(10, 10);
            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(150, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            // The same vertical band check as IcicleTower applies. With the player at y=0, both
            // raised boxes at y=21 are removed, and the middle box keeps lightningCrash.
            if(hitBoxTransform.position.y > 12 || hitBoxTransform.position.y < -50) {
                HitBoxDestroy(0.1f);
                hitBoxScript.lightningCrash = false;
            }                     
        }
    }

    //Rush In
    [Command]
    public void CmdRushIn() {
        RpcRushIn();
    }
    
    [ClientRpc]
    public void RpcRushIn() {
        // Spawns two boxes at local x 54 and 108. The near one has knockback 2 and the far one
        // knockback 1.
        player.moveEnabled = false;
        for(int i = 0; i < 2; i++) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = true;
            hitBoxScript.HitBoxDecay(0.5f);
            hitBoxTransform = hitBox.transform;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            hitBoxTransform.localPosition = new Vector2(54 + (54 * i), 0);
            hitBoxCollider.size = new Vector2(10, 10);
            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(50, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            // The knockback gives i=0 a push of 2 and i=1 a push of 1.
            hitBoxScript.knockback = 2 - 1 * i;
        }
    }

    //Shockwave Attack
    [Command]
    public void CmdShockwave() {
        RpcShockwave();
    }

    [ClientRpc]
    public void RpcShockwave() {
        // Spawns three 30x60 boxes at local x 0, 54 and 108. Their knockback drops from 3 to 2 to
        // 1 with distance.
        player.moveEnabled = false;
        for(int i = 0; i < 3; i++) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = true;
            hitBoxScript.HitBoxDecay(0.5f);
            hitBoxTransform = hitBox.transform;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            hitBoxTransform.localPosition = new Vector2(54 * i , 0);
            hitBoxCollider.size = new Vector2(30, 60);
            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(60, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            hitBoxScript.knockback = 3 - 1 * i;
        }
    }

    //Shotgun
    [Command]
    public void CmdShotgun() {
        RpcShotgun();
    }

    [ClientRpc]
    public void RpcShotgun() {
        player.moveEnabled = false;
        var playerPos = player.transform.position.x;
        var playerHeight = player.transform.position.y;
        int i = 1;
        // dir turns the side into a sign for x offsets. A player number other than 1 or 2 gives 0,
        // which stacks both boxes on the player's x.
        int dir = 0;
        if(playerNum == 1) {
            dir = 1;
        }
        else if(playerNum == 2) {
            dir = -1;
        }
        else {
            dir = 0;
        }

        // The pause flag is checked before each box. If the game is paused when this runs, no box
        // is spawned, and otherwise at most two are (i = 1 and 2).
        while(!turnBar.gamePaused && i < 3) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = true;
            hitBoxScript.HitBoxDecay(1f);
            hitBoxTransform = hitBox.transform;
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            // For player 1, the first box lands at x+53 and the second at x+106.
            hitBoxTransform.position = new Vector2(playerPos + (53 * i *  dir), playerHeight);
            // The near box is a small 10x10 point. The far box is a wide 40x60 area.
            if (i== 1) {
                hitBoxCollider.size = new Vector2(10, 10);
            }
            if (i == 2) {
                hitBoxCollider.size = new Vector2(40, 60);
            }
            hitBoxScript.playerInt = playerNum;
            // The near box passes 2 as DamageCalc's second argument and the far box passes 1, both
            // with base 70.
            if (i == 1) {
                hitBoxScript.damageValue = DamageCalc(70, 2);
            }
            if (i == 2){
                hitBoxScript.damageValue = DamageCalc(70, 1);
            }
            
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            // Knockback is 2 for the near box and 1 for the far one.
            hitBoxScript.knockback = 3 - i;

            i++;
           
        }
    }

    //Sucker Punch
    [Command]
    public void CmdSuckerPunch() {
        RpcSuckerPunch();
    }
    
    [ClientRpc]
    public void RpcSuckerPunch() {
        // Spawns a far box at ±159 and then a near box at ±106. Both read the player's live
        // position at the moment they are placed.
        player.moveEnabled = false;
        for(int i = 1; i < 3; i++) {
            hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
            hitBox.transform.parent = GameObject.Find(playerName).transform;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = false;
            hitBoxTransform = hitBox.transform;
            hitBoxScript.HitBoxDecay(1f);
            hitBoxTransform.rotation = gameObject.transform.rotation;
            hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
            hitBoxCollider.size = new Vector2(10, 10);
            if (i == 1) {
                if (playerNum == 1) {
                    hitBoxTransform.position = new Vector2(player.transform.position.x + 159, player.transform.position.y);
                }
                if(playerNum == 2) {
                    hitBoxTransform.position = new Vector2(player.transform.position.x - 159, player.transform.position.y);
                }
            }
                
            if(i == 2) {
                if (playerNum == 1) {
                    hitBoxTransform.position = new Vector2(player.transform.position.x + 106, player.transform.position.y);
                }
                if (playerNum == 2) {
                    hitBoxTransform.position = new Vector2(player.transform.position.x - 106, player.transform.position.y);
                }
            }               
            hitBoxScript.playerInt = playerNum;
            hitBoxScript.damageValue = DamageCalc(40, 1);
            hitBoxScript.damageOrHeal = "damage";
            hitBoxScript.stunNumber = 1;
            // Negative knockback is -2 for the far box and -1 for the near one.
            hitBoxScript.knockback = -3 + i;
        }
    }

    //Attrition EX Attack
    [Command]
    public void CmdAttrition() {
        RpcAttrition();
    }

    [ClientRpc]
    public void RpcAttrition() {
        player.moveEnabled = false;
        // Passes a factor of 0.5 to the turn bar, compared with 2 for Blitz.
        turnBar.RpcTurnSpeed(0.5f);
    }

    //Blitz EX Attack
    [Command]
    public void CmdBlitz() {
        RpcBlitz();
    }
    
    [ClientRpc]
    public void RpcBlitz() {
        player.moveEnabled = false;
        // Passes a factor of 2 to the turn bar, four times the Attrition value.
        turnBar.RpcTurnSpeed(2f);
    }


    [Command]
    public void CmdStaticSelector() {
        RpcStaticSelector();
    }

    [ClientRpc]
    public void RpcStaticSelector() {
        player.moveEnabled = false;
        // Spawned higher, at y 44, and then moved to a fixed world spot below. It lasts 100 in
        // HitBoxDecay units and hits only once.
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.HitBoxDecay(100);
        hitBoxScript.staticSelector = true;
        hitBoxScript.stunner = true;
        hitBoxScript.selfDamage = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxCollider.size = new Vector2(10, 10);
        // The offset moves the collider 10 units below the box's origin.
        hitBoxCollider.offset = new Vector2(0, -10);

        hitBoxScript.playerInt = playerNum;
        // These positions are absolute world coordinates, not offsets from the player. Any
        // playerNum other than 1 takes the +130 side.
        if (playerNum == 1) {
            hitBoxTransform.position = new Vector3(-130, 0, 0);
        }

        else {
            hitBoxTransform.position = new Vector3(130, 0, 0);
        }

        // This follows the same one-per-player replace-then-rename pattern as SafetyBlock, using
        // the Static names.
        if (player.playerID == 1)
        {
            if (GameObject.Find("P1 Static") != null)
            {
                GameObject.Find("P1 Static").GetComponent<HitBox>().DestroyBlock();
            }
            hitBoxScript.gameObject.name = "P1 Static";
        }
        if (player.playerID == 2)
        {
            if (GameObject.Find("P2 Static") != null)
            {
                GameObject.Find("P2 Static").GetComponent<HitBox>().DestroyBlock();
            }
            hitBoxScript.gameObject.name = "P2 Static";
        }
        hitBoxScript.damageValue = DamageCalc(30, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    [Command]
    public void CmdFlux() {
        RpcFlux();
    }

    [ClientRpc]
    public void RpcFlux() {
        player.moveEnabled = false;
        // Spawns one bouncing single-hit box 55 in front of the player that lasts 10 units.
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.oneHit = true;
        hitBoxScript.HitBoxDecay(10);
        hitBoxScript.fluxInitiated = true;
        hitBoxScript.wallBounce = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector3(55, 0);
        hitBoxCollider.size = new Vector2(10, 10);
        hitBoxScript.playerInt = playerNum;
        // The damage is a flat 30 and is not passed through DamageCalc, unlike the other attacks
        // here.
        hitBoxScript.damageValue = 30;
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    //Plug In EX Attack
    [Command]
    public void CmdPlugIn() {
        RpcPlugIn();
    }

    [ClientRpc]
    public void RpcPlugIn() {
        // Spawns a thin 80x1 strip at local x 65 that lasts 0.5.
        player.moveEnabled = false;
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.plugIn = true;
        hitBoxScript.HitBoxDecay(0.5f);
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(65, 0);
        hitBoxCollider.size = new Vector2(80, 1);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(50, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    //Energy Efficiency EX Attack
    [Command]
    public void CmdEnergyEfficiency() {
        RpcEnergyEfficiency();
    }
    
    [ClientRpc]
    public void RpcEnergyEfficiency() {
        // This EX effect only applies modifier 1 and calls CmdEXMeter with 0. It spawns nothing
        // and does not lock movement.
        player.Mod(1, 0);
        player.CmdEXMeter(0);
    }

    //Regenerator EX Attack
    [Command]
    public void CmdRegenerator() {
        RpcRegenerator();
    }

    [ClientRpc]
    public void RpcRegenerator() {
        // Modifier 2, followed by the same CmdEXMeter(0) call as the other modifier EX moves.
        player.Mod(2, 0);
        player.CmdEXMeter(0);
    }

    //Super Armor EX Attack
    [Command]
    public void CmdSuperArmor() {
        RpcSuperArmor();
    }
    
    [ClientRpc]
    public void RpcSuperArmor() {
        // Modifier 3, with the same pattern.
        player.Mod(3, 0);
        player.CmdEXMeter(0);
    }

    //Technician EX Attack
    [Command]
    public void CmdTechnician() {
        RpcTechnician();
    }
    
    [ClientRpc]
    public void RpcTechnician() {
        // Modifier 4, with the same pattern.
        player.Mod(4, 0);
        player.CmdEXMeter(0);
    }

    //Glitch Beam
    [Command]
    public void CmdGlitchBeam() {
        RpcGlitchBeam();
    }

    [ClientRpc]
    public void RpcGlitchBeam() {
        player.moveEnabled = false;
        // Spawns a long beam box that lasts 2.5.
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = true;
        hitBoxScript.glitchBeam = true;
        hitBoxScript.HitBoxDecay(2.5f);
        hitBoxTransform = hitBox.transform;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        hitBoxTransform.localPosition = new Vector2(65, 0);
        // With the box at local x 65 and the collider offset by 125, the 320-wide collider is
        // centred at 190 in the box's own units. In those units it spans roughly from 30 to 350 in
        // front of the player.
        hitBoxCollider.size = new Vector2(320, 15);
        hitBoxCollider.offset = new Vector2(125, 0);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(50, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    //EX Lava Axe Ability
    [Command]
    public void CmdLavaAxe() {
        RpcLavaAxe();
    }

    [ClientRpc]
    public void RpcLavaAxe() {
        player.moveEnabled = false;
        // Spawns a thrown fire axe that can hit more than once.
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.thrown = true;
        hitBoxScript.lavaAxeThrown = true;
        hitBoxScript.oneHit = false;
        hitBoxScript.fireHit = true;
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        // The box sits at local (10, 16.5) and the collider is offset by -16. This puts the
        // collider's centre about 0.5 above the box's parent origin.
        hitBoxTransform.localPosition = new Vector2(10f, 16.5f);
        hitBoxCollider.size = new Vector2(14.5f, 10f);
        hitBoxCollider.offset = new Vector2(0, -16f);
        // A destroyTime of 50 is set directly and no HitBoxDecay call is made.
        hitBoxScript.destroyTime = 50f;
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(90, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }

    //EX Icy Wind Ability
    [Command]
    public void CmdIcyWind() {
        RpcIcyWind();
    }

    [ClientRpc]
    public void RpcIcyWind() {
        player.moveEnabled = false;
        // Spawns a wide wind band that lasts 6.
        hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
        hitBox.transform.parent = GameObject.Find(playerName).transform;
        hitBoxScript = hitBox.GetComponent<HitBox>();
        hitBoxScript.reactable = false;
        hitBoxScript.icyWind = true;
        hitBoxScript.HitBoxDecay(6);
        hitBoxTransform = hitBox.transform;
        hitBoxTransform.rotation = gameObject.transform.rotation;
        hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
        // The box sits at local x -360 and is 720 wide. In the box's own units, it runs from -720
        // to 0 on the x axis.
        hitBoxTransform.localPosition = new Vector2(-360f, 12f);
        hitBoxCollider.size = new Vector2(720f, 5f);
        // The y offset of -10 applied to the local y of 12 places the collider centre at about y
        // 2.
        hitBoxCollider.offset = new Vector2(0, -10);
        hitBoxScript.playerInt = playerNum;
        hitBoxScript.damageValue = DamageCalc(50, 1);
        hitBoxScript.damageOrHeal = "damage";
        hitBoxScript.stunNumber = 1;
    }
    
    [Command]
    public void CmdXplosion() {
        RpcXplosion();
    }

    [ClientRpc]
    public void RpcXplosion() {
        // The string name matches the Xplosion coroutine below.
        StartCoroutine("Xplosion");
    }
    
    /// <summary>
    /// Spawns four "section" objects 0.4s apart, at 0, 0.4, 0.8 and 1.2 seconds. The last wait ends
    /// the coroutine at about 1.6s.
    /// </summary>
    IEnumerator Xplosion() {
        int currentMissiles = 0;
        while(currentMissiles < 4) {
            // These objects are not parented to the player. Instead, each one gets the player, the
            // player's transforms and the player's current panel as its spawn point.
            hitBox = Instantiate(Resources.Load("Prefabs/section"), new Vector3(0, 3, 0), Quaternion.identity) as  GameObject;
            hitBoxScript = hitBox.GetComponent<HitBox>();
            hitBoxScript.reactable = false;
            hitBoxScript.specialOrb = true;
            hitBoxScript.airOrb = true;
            hitBoxScript.persistent = true;
            hitBoxScript.transforms = player.transforms;
            hitBoxScript.player = player;
            hitBoxScript.spawnPoint = player.panelNum;
            yield return new WaitForSeconds(0.4f);
            // The counter is only increased after the wait, so an interrupted coroutine leaves the
            // last missile counted as not finished.
            currentMissiles++;
        }
    }

    [Command]
    public void CmdGrenade() {
        // Like the other Cmd methods, this only forwards the request to the matching client Rpc.
        RpcGrenade();
    }
}
