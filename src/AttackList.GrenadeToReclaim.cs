/*
 * Builds the networked attacks from Grenade to Reclaim by arranging HitBox prefab instances around
 * the owning player. Every attack except Grenade has a [Command] method, which runs on the server
 * when a client calls it and forwards to the matching CallRpc method. Each attack also has a
 * [ClientRpc] method that every client runs to spawn the hitboxes locally. The lobbed attacks
 * create a parent "shell" hitbox and attach explosion children to it so they travel with it; the
 * others place boxes directly in local or world coordinates. Every spawn reuses the shared hitBox,
 * hitBoxScript, hitBoxTransform and hitBoxCollider fields, which afterwards refer to the last box
 * built.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public partial class AttackList : NetworkBehaviour {
	
	#region Grenade
	/// <summary>
	/// Spawns the grenade on each client: one lobbed shell that deals DamageCalc(0,0) itself, plus
	/// five explosion children laid out in a plus shape around it.
	/// </summary>
	[ClientRpc]
	public void RpcGrenade () {
		player.moveEnabled = false;
		// Grenade
		//parent object
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		// The Instantiate position is replaced by the localPosition set below. shell keeps the
		// parent's Transform because the hitBox fields are reused for the children.
		Transform shell = hitBox.transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.reactable = false;
		hitBoxScript.lobbed = true;
		hitBoxScript.grenade = true;
		hitBoxScript.oneHit = false;
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (10, 20);
		hitBoxCollider.size = new Vector2 (14.5f, 10);
		hitBoxCollider.offset = new Vector2 (-4, -16);
		hitBoxScript.destroyTime = 50;
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(0,0);
		hitBoxScript.damageOrHeal = "damage";
		hitBoxScript.stunNumber = 1;

		// i runs from 1 to 5, one child per pass.
		for (int i = 1; i < 6; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = shell;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (1f);
			hitBoxScript.explosion = true;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			// Children start with both the collider and (at the end of the loop) the HitBox script
			// disabled, so they hit nothing until something enables them. As children of shell
			// they move with it.
			hitBoxCollider.enabled = false;
			if (i < 4) {
				// i = 1 to 3 gives x = -52, 0, 52 on the shell's row; the next branch is only i =
				// 4, placed 21 above the centre, and i = 5 sits 21 below, forming a plus.
				hitBoxTransform.localPosition = new Vector2 (52 * i - 104, 0);
			} else if (i < 5 && i> 3) {
				hitBoxTransform.localPosition = new Vector2 (0, 21);
			} else {
				hitBoxTransform.localPosition = new Vector2 (0, -21);
			}

			hitBoxCollider.size = new Vector2 (30, 10);
			hitBoxCollider.offset = new Vector2 (-10, -20);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(90, 1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			hitBoxScript.enabled = false;
		}
	}
	#endregion Grenade

	#region Electrobomb

	/// <summary>
	/// Server-side entry point; it only forwards to CallRpcElectroBomb.
	/// </summary>
	[Command]
	public void CmdElectroBomb () {
		CallRpcElectroBomb ();

	}
	/// <summary>
	/// Same shell-and-children build as RpcGrenade, except that shell and children carry stunner,
	/// the children use jolt and 40 base damage, and the five points form a different pattern.
	/// </summary>
	[ClientRpc]
	public void RpcElectroBomb () {
		player.moveEnabled = false;
		// Larger Explosion
		//parent object

		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		Transform shell = hitBox.transform;
		
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.reactable = false;
		hitBoxScript.lobbed = true;
		hitBoxScript.eGrenade = true;
		hitBoxScript.stunner = true;
		hitBoxScript.oneHit = false;
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (10, 20);
		hitBoxCollider.size = new Vector2 (14.5f, 10);
		hitBoxCollider.offset = new Vector2 (-4, -16);
		hitBoxScript.destroyTime = 50;
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(0, 0);
		hitBoxScript.damageOrHeal = "damage";
		hitBoxScript.stunNumber = 1;

		for (int i = 1; i < 6; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = shell;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (1f);
			hitBoxScript.jolt = true;
			hitBoxScript.stunner = true;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			hitBoxCollider.enabled = false;
			switch (i) {
			case 1:
				// The four outer children sit at x -60 and 46 and y 5 and -35, with the third
				// child near the middle at (-8,-16).
				hitBoxTransform.localPosition = new Vector2 (-60, 5);
				break;
			case 2:
				hitBoxTransform.localPosition = new Vector2 (46, 5);
				break;
			case 3:
				hitBoxTransform.localPosition = new Vector2 (-8, -16);
				break;
			case 4:
				hitBoxTransform.localPosition = new Vector2 (-60, -35);
				break;
			case 5:
				hitBoxTransform.localPosition = new Vector2 (46, -35);
				break;
				
			}
			
			hitBoxCollider.size = new Vector2 (30, 10);
			hitBoxCollider.offset = new Vector2 (0, -3);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(40,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			// Checked once at spawn in world space: a child above y 15 or below -40 is destroyed.
			// Destroy is deferred to the end of the frame, so the next line still runs.
			if(hitBoxTransform.position.y > 15 ||hitBoxTransform.position.y < -40){
				Destroy (hitBox);
			}
			hitBoxScript.enabled = false;
		} //Larger Explosion
		
	}
	#endregion ElectroBomb
	#region Data Phish
	[Command]
	public void CmdDataPhish () {
		CallRpcDataPhish ();
	}

	/// <summary>
	/// Spawns three reactable data-phish boxes on a rising diagonal at (0,-20), (50,0) and (100,20)
	/// in the owner's local space; only the middle one gets dataPhishInit.
	/// </summary>
	[ClientRpc]
	public void RpcDataPhish () {
		player.moveEnabled = false;
		for (int i = 0; i < 3; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = GameObject.Find(playerName).transform;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = true;
			hitBoxScript.HitBoxDecay (0.5f);
			hitBoxScript.dataPhish = true;
			if(i == 1){
				hitBoxScript.dataPhishInit = true;
			}
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			hitBoxTransform.localPosition = new Vector2 (50 * i, (-20 + 20* i));
		
			hitBoxCollider.size = new Vector2 (10, 10);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(60,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
		}
		
	}
	#endregion DataPhish

	#region Reflect
	[Command]
	public void CmdReflect () {
		CallRpcReflect ();
	}
	
	/// <summary>
	/// Builds two boxes on the owner. Box 0 keeps the heal setup with DamageCalc(0,1), stun 0 and
	/// the reflect flag. Box 1 becomes a reflectBeam dealing DamageCalc(130,1) with knockback 6.
	/// </summary>
	[ClientRpc]
	public void RpcReflect () {
		for (int i = 0; i < 2; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = GameObject.Find(playerName).transform;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = true;
			hitBoxScript.hitboxSwitch = true;
			hitBoxScript.HitBoxDecay (2f);
			if(i == 0){
				hitBoxScript.reflect = true;
			}
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			// Both boxes sit at the owner's origin with 10×10 colliders; they differ only in flags
			// and damage.
			hitBoxTransform.localPosition = new Vector2 (0, 0);
			
			hitBoxCollider.size = new Vector2 (10, 10);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(0,1);
			hitBoxScript.damageOrHeal = "heal";
			hitBoxScript.stunNumber = 0;
			// Box 1 first receives the shared setup, including HitBoxDecay(2f). This block then
			// reassigns its flags and damage and calls HitBoxDecay again with 2.5f.
			if(i == 1){
				hitBoxScript.reflectBeam = true;
				hitBoxScript.HitBoxDecay (2.5f);
				hitBoxTransform = hitBox.transform;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
				hitBoxTransform.localPosition = new Vector2 (0, 0);
				
				hitBoxCollider.size = new Vector2 (10, 10);
				hitBoxCollider.offset = new Vector2 (0, 0);
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.knockback = 6;
				hitBoxScript.damageValue = DamageCalc(130,1);
				hitBoxScript.damageOrHeal = "damage";
				hitBoxScript.stunNumber = 1;
			} 

		}
	}
	#endregion Reflect
	
	#region Counter
	[Command]
	public void CmdDeflect () {
		CallRpcDeflect ();
	}
	
	/// <summary>
	/// Works like RpcReflect with three boxes. Box 0 carries deflect with the heal setup, while
	/// boxes 1 and 2 become deflectBeam1 and deflectBeam2, each dealing DamageCalc(130,1) with
	/// knockback 6.
	/// </summary>
	[ClientRpc]
	public void RpcDeflect () {
		for (int i = 0; i < 3; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = GameObject.Find(playerName).transform;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = true;
			hitBoxScript.hitboxSwitch = true;
			hitBoxScript.HitBoxDecay (2f);
			if(i == 0){
				hitBoxScript.deflect = true;
			}
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			hitBoxTransform.localPosition = new Vector2 (0, 0);
			
			hitBoxCollider.size = new Vector2 (10, 10);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(0,1);
			hitBoxScript.damageOrHeal = "heal";
			hitBoxScript.stunNumber = 0;
			if(i > 0) {
				switch(i){
				case 1:
					hitBoxScript.deflectBeam1 = true;
					break;
				case 2:
					hitBoxScript.deflectBeam2 = true;
					break;
					
				}
				hitBoxScript.HitBoxDecay (2.5f);
				hitBoxTransform = hitBox.transform;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
				hitBoxTransform.localPosition = new Vector3 (0, 0, 0);
				hitBoxScript.knockback = 6;
				hitBoxCollider.size = new Vector2 (10, 10);
				hitBoxCollider.offset = new Vector2 (0, 0);
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.damageValue = DamageCalc(130,1);
				hitBoxScript.damageOrHeal = "damage";
				hitBoxScript.stunNumber = 1;
			} 
		}
	}
	#endregion Counter
	
	#region Misfire
	[Command]
	public void CmdMisfire () {
		CallRpcMisfire ();
	}
	
	/// <summary>
	/// Makes the opponent attack. Player 1 calls ForceAttack on the Player component of the object
	/// named Player2, player 2 on Player1, and other player numbers do nothing. If no active object
	/// has that name, Find returns null and the GetComponent call throws a NullReferenceException.
	/// </summary>
	[ClientRpc]
	public void RpcMisfire () {
		if (playerNum == 1) {
			GameObject.Find ("Player2").GetComponent<Player> ().ForceAttack ();
		}
		if (playerNum == 2) {
			GameObject.Find ("Player1").GetComponent<Player> ().ForceAttack ();
		}
	}
	#endregion Misfire
	
	#region AutoStopper
	[Command]
	public void CmdAutoStopper () {
		CallRpcAutoStopper ();
	}
	
	/// <summary>
	/// Same structure and plus-shaped layout as RpcGrenade, with the autoStopper shell flag,
	/// greenExplosion children and 50 base damage instead of 90.
	/// </summary>
	[ClientRpc]
	public void RpcAutoStopper () {
		player.moveEnabled = false;
		// autostopper
		//parent object
		
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		Transform shell = hitBox.transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.reactable = false;
		hitBoxScript.lobbed = true;
		hitBoxScript.autoStopper = true;
		hitBoxScript.oneHit = false;
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (10, 20);
		hitBoxCollider.size = new Vector2 (14.5f, 10);
		hitBoxCollider.offset = new Vector2 (-4, -16);
		hitBoxScript.destroyTime = 50;
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(0,0);
		hitBoxScript.damageOrHeal = "damage";
		hitBoxScript.stunNumber = 1;
		
		for (int i = 1; i < 6; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = shell;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (1f);
			hitBoxScript.greenExplosion = true;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			hitBoxCollider.enabled = false;
			if (i < 4) {
				hitBoxTransform.localPosition = new Vector2 (52 * i - 104, 0);
			} else if (i < 5 && i> 3) {
				hitBoxTransform.localPosition = new Vector2 (0, 21);
			} else {
				hitBoxTransform.localPosition = new Vector2 (0, -21);
			}
			
			hitBoxCollider.size = new Vector2 (30, 10);
			hitBoxCollider.offset = new Vector2 (-10, -20);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(50,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			hitBoxScript.enabled = false;
		}
	}
	#endregion AutoStopper
	#region GlitchBomb
	[Command]
	public void CmdGlitchBomb () {
		CallRpcGlitchBomb ();
	}
	
	/// <summary>
	/// Uses RpcElectroBomb's five-point layout, with glitchBomb on the shell and glitchExplosion
	/// children at 60 base damage. The shell's damageOrHeal is "none" rather than "damage", and no
	/// stunner flags are set.
	/// </summary>
	[ClientRpc]
	public void RpcGlitchBomb () {
		player.moveEnabled = false;
		// Glitch
		//parent object
		
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		Transform shell = hitBox.transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.reactable = false;
		hitBoxScript.lobbed = true;
		hitBoxScript.glitchBomb = true;
		hitBoxScript.oneHit = false;
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (10, 20);
		hitBoxCollider.size = new Vector2 (14.5f, 10);
		hitBoxCollider.offset = new Vector2 (-4, -16);
		hitBoxScript.destroyTime = 50;
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(0,0);
		hitBoxScript.damageOrHeal = "none";
		hitBoxScript.stunNumber = 1;
		
		for (int i = 1; i < 6; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = shell;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (1f);
			hitBoxScript.glitchExplosion = true;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			hitBoxCollider.enabled = false;
			switch (i) {
			case 1:
				hitBoxTransform.localPosition = new Vector2 (-60, 5);
				break;
			case 2:
				hitBoxTransform.localPosition = new Vector2 (46, 5);
				break;
			case 3:
				hitBoxTransform.localPosition = new Vector2 (-8, -16);
				break;
			case 4:
				hitBoxTransform.localPosition = new Vector2 (-60, -35);
				break;
			case 5:
				hitBoxTransform.localPosition = new Vector2 (46, -35);
				break;
				
			}
			
			hitBoxCollider.size = new Vector2 (30, 10);
			hitBoxCollider.offset = new Vector2 (0, -3);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(60,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			// Same one-time world-y bounds check as in RpcElectroBomb.
			if(hitBoxTransform.position.y > 15 ||hitBoxTransform.position.y < -40){
				Destroy (hitBox);
			}
			hitBoxScript.enabled = false;
		} 
	}
	#endregion GlitchBomb
	#region TileBurst
	[Command]
	public void CmdTileBurst () {
		CallRpcTileBurst ();
	}
	
	/// <summary>
	/// Spawns a column of three purple explosions 53 units along the owner's local x, at y 21, 0
	/// and -21, each with 70 base damage and knockback 1.
	/// </summary>
	[ClientRpc]
	public void RpcTileBurst () {
		player.moveEnabled = false;
		float x, y;
		x = player.transform.position.x;
		y = player.transform.position.y;
		for (int i = 1; i < 4; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = GameObject.Find(playerName).transform;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (4f);
			
			hitBoxScript.purpleExplosion = true;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();


				if(i == 1){
					hitBoxTransform.localPosition = new Vector2(53,21);
				}
				if(i == 2){
					hitBoxTransform.localPosition = new Vector2(53,0);
				}
				if(i == 3){
					hitBoxTransform.localPosition = new Vector2(53,-21);
				}
			
			
			hitBoxCollider.size = new Vector2 (10, 10);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(70,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			hitBoxScript.knockback = 1;
			// A box spawned with world y above 12 or below -50 triggers HitBoxDestroy(0.1f).
			if(hitBoxTransform.position.y > 12 ||hitBoxTransform.position.y <-50 ){
				HitBoxDestroy (0.1f);
			}
		}
		
	}
	#endregion Tile Burst
	#region Earthbreaker
	
	[Command]
	public void CmdEarthbreaker () {
		CallRpcEarthbreaker ();
	}
	
	/// <summary>
	/// Starts the Earthbreaker coroutine by its string name, so renaming that method requires
	/// changing this string too; StopCoroutine("Earthbreaker") can stop it by the same name.
	/// </summary>
	[ClientRpc]
	public void RpcEarthbreaker () {
		StartCoroutine ("Earthbreaker");
	}
	
	/// <summary>
	/// Builds a lobbed shell whose earthbreaker field is 1 for player 1 and -1 for player 2 (left
	/// unset for other numbers). It then waits 0.01 s and attaches six tall purple-explosion
	/// children to the shell.
	/// </summary>
	IEnumerator Earthbreaker () {
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		if(playerNum == 1){
			hitBoxScript.earthbreaker = 1;
		}
		if(playerNum == 2){
			hitBoxScript.earthbreaker = -1;
		}
		
		// shell is held in a local so it survives the yield even if another attack reassigns the
		// shared hitBox fields in the meantime.
		Transform shell = hitBox.transform;
		hitBoxScript.reactable = false;
		hitBoxScript.lobbed = true;
		hitBoxScript.oneHit = false;
		// This shell, unlike the Grenade shell, also gets HitBoxDecay(3f).
		hitBoxScript.HitBoxDecay (3f);
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (10, 20);
		hitBoxCollider.size = new Vector2 (14.5f, 10);
		hitBoxCollider.offset = new Vector2 (-4, -16);
		hitBoxScript.destroyTime = 50;
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(0,0);
		hitBoxScript.damageOrHeal = "damage";
		hitBoxScript.stunNumber = 1;
		
		yield return new WaitForSeconds(.01f);
		
		
		for (int i = 1; i < 7; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBox.transform.parent = shell;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBoxScript.reactable = false;
			hitBoxScript.HitBoxDecay (3f);
			hitBoxScript.purpleExplosion = true;
			hitBoxScript.knockback = 3;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			// Only the colliders start disabled here; unlike Grenade, the children's HitBox
			// scripts stay enabled.
			hitBoxCollider.enabled = false;
			if (i < 4) {
				// i = 1 to 3 form a row at y -22 with x = 52i - 94 + 4·playerNum: -38, 14, 66 for
				// player 1 and -34, 18, 70 for player 2.
				hitBoxTransform.localPosition = new Vector2 (52 * i - 94 + (4*playerNum), -22);
			} else if (i < 5 && i> 3) {
				// i = 4 sits at y 15, and both i = 5 and i = 6 take the last branch at y -53; all
				// three use x 12 for player 1 or 22 for player 2.
				hitBoxTransform.localPosition = new Vector2 (2 +(10* playerNum), 15);
			} else {
				hitBoxTransform.localPosition = new Vector2 (2 +(10* playerNum), -53);
			}
			
			hitBoxCollider.size = new Vector2 (12, 50);
			hitBoxCollider.offset = new Vector2 (1, 8);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(140, 1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			// The three off-row children (i 4 to 6) carry stunNumber 0.
			if(i > 3){
				hitBoxScript.stunNumber = 0;
			}
		}
	}
	#endregion Earthbreaker
	
	#region Excavate
	
	[Command]
	public void CmdExcavate () {
		CallRpcExcavate ();
	}
	
	/// <summary>
	/// Spawns two boxes. The first is a dust box with its collider off, a fixed 180° y rotation and
	/// no damage setup. The second is a thrown excavate box at local (30,10) dealing
	/// DamageCalc(80,1).
	/// </summary>
	[ClientRpc]
	public void RpcExcavate () {

		player.moveEnabled = false;
		//ground dirt for throw
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.dust = true;
		hitBoxScript.HitBoxDecay (2f);
		hitBoxTransform = hitBox.transform;
		// This rotation ignores the owner's rotation, so the dust box gets the same orientation
		// for both players.
		hitBoxTransform.rotation = Quaternion.Euler (0f, 180, 0f);
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxCollider.enabled = false;
		hitBoxTransform.localPosition = new Vector2 (40, 0);
		hitBoxCollider.size = new Vector2 (45, 10);
		//dirt thrown
		hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 44, 0), Quaternion.identity) as GameObject;
		hitBox.transform.parent = GameObject.Find(playerName).transform;
		hitBoxScript = hitBox.GetComponent<HitBox> ();
		hitBoxScript.reactable = false;
		hitBoxScript.thrown = true;
		hitBoxScript.HitBoxDecay (4f);
		hitBoxScript.excavate = true;
		hitBoxTransform = hitBox.transform;
		hitBoxTransform.rotation = gameObject.transform.rotation;
		hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
		hitBoxTransform.localPosition = new Vector2 (30, 10);
		hitBoxCollider.size = new Vector2 (45, 10);
		hitBoxCollider.offset = new Vector2(0,-7);
		hitBoxScript.playerInt = playerNum;
		hitBoxScript.damageValue = DamageCalc(80,1);
		hitBoxScript.damageOrHeal = "damage";
		hitBoxScript.stunNumber = 1;
	}
	
	#endregion Excavate
	
	#region Reclaim
	
	[Command]
	public void CmdReclaim () {
		CallRpcReclaim ();
	}
	
	/// <summary>
	/// Marks a 3×3 block of nine reclaim boxes on fixed board coordinates. Player 1's boxes use
	/// columns x -131, -78 and -25, player 2's use 29, 82 and 135, and both use rows y 0, -21 and
	/// -42.
	/// </summary>
	[ClientRpc]
	public void RpcReclaim () {
		player.moveEnabled = false;
		// 3x3 around habitat
		float x, y;
		x = player.transform.position.x;
		y = player.transform.position.y;
		
		for (int i = 1; i < 10; i++) {
			hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
			hitBoxScript = hitBox.GetComponent<HitBox> ();
			hitBox.transform.parent = GameObject.Find(playerName).transform;
			hitBoxScript.reclaim = true;
			// Lifetime comes from destroyTime = 2; HitBoxDecay is not called for these boxes.
			hitBoxScript.destroyTime = 2;
			hitBoxTransform = hitBox.transform;
			hitBoxTransform.rotation = gameObject.transform.rotation;
			hitBoxCollider = hitBox.GetComponent<BoxCollider2D> ();
			
			//left
			if (playerNum == 1) {
				// i fills the grid row by row, with row = (i-1)/3 and column = (i-1)%3, so i = 5
				// is the centre cell (-78,-21) for player 1.
				switch (i) {
				case 1:
					hitBoxTransform.position = new Vector2(-131, 0);
					break;
				case 2:
					hitBoxTransform.position = new Vector2(-78, 0);
					break;
				case 3:
					hitBoxTransform.position = new Vector2(-25, 0);
					break;
				case 4:
					hitBoxTransform.position = new Vector2(-131, -21);
					break;
				case 5:
					hitBoxTransform.position = new Vector2(-78, -21);
					break;
				case 6:
					hitBoxTransform.position = new Vector2(-25, -21);
					break;
				case 7:
					hitBoxTransform.position = new Vector2(-131, -42);
					break;
				case 8:
					hitBoxTransform.position = new Vector2(-78, -42);
					break;
				case 9:
					hitBoxTransform.position = new Vector2(-25, -42);
					break;					
				}
			}
			// With any other playerNum neither switch runs, and the boxes keep the position
			// Instantiate gave them.
			if (playerNum == 2) {
				switch (i) {
				case 1:
					hitBoxTransform.position = new Vector2(29, 0);
					break;
				case 2:
					hitBoxTransform.position = new Vector2(82, 0);
					break;
				case 3:
					hitBoxTransform.position = new Vector2(135, 0);
					break;
				case 4:
					hitBoxTransform.position = new Vector2(29, -21);
					break;
				case 5:
					hitBoxTransform.position = new Vector2(82, -21);
					break;
				case 6:
					hitBoxTransform.position = new Vector2(135, -21);
					break;
				case 7:
					hitBoxTransform.position = new Vector2(29, -42);
					break;
				case 8:
					hitBoxTransform.position = new Vector2(82, -42);
					break;
				case 9:
					hitBoxTransform.position = new Vector2(135, -42);
					break;					
				}
			}
			hitBoxCollider.size = new Vector2 (10, 10);
			hitBoxScript.playerInt = playerNum;
			hitBoxScript.damageValue = DamageCalc(80,1);
			hitBoxScript.damageOrHeal = "damage";
			hitBoxScript.stunNumber = 1;
			hitBoxScript.knockback = 6;
		}
		
	}
#endregion Reclaim
}
