/*
 * Holds four timed area-attack coroutines for the networked AttackList behaviour. Each reads the
 * owner's position and player number, then repeatedly instantiates the HitBox prefab from
 * Resources and parents it under the object named playerName. It then sets the box's HitBox flags,
 * collider, damage and stun, and waits between spawns. While turnBar.gamePaused is true a
 * coroutine only waits 0.1 s without advancing, so the pattern resumes where it stopped; ExampleB
 * and ExampleC also end early if vs.roundStarted is false during a pause. The shared hitBox,
 * hitBoxScript, hitBoxTransform and hitBoxCollider fields are rewritten for every spawn and end up
 * pointing at the last box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MadCommons;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class AttackList : NetworkBehaviour
{
	/// <summary>
	/// Parameterless, void-returning delegate type; any method of that shape, such as the Cmd and
	/// Rpc methods of this class, can be assigned to it.
	/// </summary>
	public delegate void Attack ();
	
	/// <summary>
	/// Spawns six ice hitboxes in a straight line, one every 0.1 s, starting 53 units ahead of the
	/// owner and stepping 53 further each time.
	/// </summary>
	IEnumerator ExampleA() {
		player.moveEnabled = false;
		float xx=player.transform.position.x;
		float yy=player.transform.position.y;
		int count=1;
		// dir turns the forward offset into +x for player 1 and -x for player 2; any other
		// playerNum gives 0, which stacks all six boxes on the owner's position.
		int dir=0;
		
		//Start of Code//
		if(playerNum==1){
			dir=1;
		}
		else if(playerNum==2){
			dir=-1;
		}
		else{
			dir=0;	
		}
		while (count<7){
			if(!turnBar.gamePaused){
				hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0f,3f, 0f), Quaternion.identity) as GameObject;
				hitBox.transform.parent = GameObject.Find (playerName).transform;
				
				hitBoxScript = hitBox.GetComponent<HitBox>();
				hitBoxScript.reactable = false;
				hitBoxScript.HitBoxDecay(4f);
				hitBoxScript.iceHit = true;
				hitBoxScript.grounded = true;
				hitBoxScript.frostWaveInit = true;
				
				hitBoxTransform = hitBox.transform;
				hitBoxTransform.rotation = gameObject.transform.rotation;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
				
				
				
				// The position is set in world space after parenting. Example: player 1 at x =
				// -131 gives boxes at -78, -25, 28, 81, 134 and 187 for count 1 to 6.
				hitBoxTransform.position= new Vector2(xx+53f*count*dir, yy);
				hitBoxCollider.size = new Vector2(10f,10f);
				
				
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.damageValue=DamageCalc(50,1);
				hitBoxScript.damageOrHeal="damage";
				hitBoxScript.stunNumber=1;
				
				// count only advances after a box is spawned, so a pause never skips a tile.
				yield return new WaitForSeconds(.1f);
				count+=1;
				
			}
			else{
				yield return new WaitForSeconds(.1f);	
			}
		}
	}
	/// <summary>
	/// Sends fourteen fire hitboxes around a loop of fixed board coordinates, ignoring the owner's
	/// position: along row y = 0, down to y = -21, back along y = -42 and up to y = -21 again.
	/// </summary>
	IEnumerator ExampleB() {
		player.moveEnabled = false;
		float xx=player.transform.position.x;
		float yy=player.transform.position.y;
		int count=1;
		int dir=0;
		
		//Start of Code//
		if(playerNum==1){
			dir=1;
		}
		else if(playerNum==2){
			dir=-1;
		}
		else{
			dir=0;	
		}
		while (count<15){
			if(!turnBar.gamePaused){
				hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0f,3f, 0f), Quaternion.identity) as GameObject;
				hitBox.transform.parent = GameObject.Find (playerName).transform;
				
				hitBoxScript = hitBox.GetComponent<HitBox>();
				hitBoxScript.reactable = false;
				hitBoxScript.grounded = true;
				hitBoxScript.HitBoxDecay(1.2f);
				hitBoxScript.fireHit = true;
				hitBoxScript.flamewreathInit=true;
				
				hitBoxTransform = hitBox.transform;
				hitBoxTransform.rotation = gameObject.transform.rotation;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
				
				// Player 1 example: count 1 to 6 gives x = -131, -78, -25, 28, 81, 134 at y = 0,
				// while player 2 mirrors it from 135 down to -130. With any other playerNum no
				// branch moves the box, so it stays where Instantiate put it.
				if(count<7){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(-184+53*count, 0);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(188-53*count, 0);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
				}
				else if(count==7){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(135, -21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(-131, -21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
				}
				else if(count>7 && count<14){
					// count 8 to 13 walks back along y = -42: player 1 from 135 to -130, player 2
					// from -131 to 134.
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(135-53*(count-8), -42);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(-131+53*(count-8), -42);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
				}
				else if(count==14){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(-131, -21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(135, -21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
				}
				
					
				
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.damageValue=DamageCalc(200,1);
				hitBoxScript.damageOrHeal="damage";
				hitBoxScript.stunNumber=2;
				
				
				count+=1;
				yield return new WaitForSeconds(.1f);
			}
			else{
				yield return new WaitForSeconds(.1f);	
				// While paused, if vs.roundStarted is false, count jumps to 15 and the loop ends
				// without spawning the rest.
				if(!vs.roundStarted){
					count=15;
				}
			}
		}
	}
	/// <summary>
	/// Spawns nine explosion hitboxes in a zig-zag lattice moving away from the owner. Rows yy+21
	/// and yy-21 alternate with row yy, and the x offset grows by 54 units per step.
	/// </summary>
	IEnumerator ExampleC() {
		player.moveEnabled = false;
		float xx=player.transform.position.x;
		// yy is raised by 9 and every collider is offset by -9, so the collider centres land on
		// the owner's y and y ± 21 while the transforms sit 9 units higher.
		float yy=player.transform.position.y+9;
		int count=1;
		int dir=0;
		
		//Start of Code//
		if(playerNum==1){
			dir=1;
		}
		else if(playerNum==2){
			dir=-1;
		}
		else{
			dir=0;	
		}
		while (count<10){
			if(!turnBar.gamePaused){
				hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0f,3f, 0f), Quaternion.identity) as GameObject;
				hitBox.transform.parent = GameObject.Find (playerName).transform;
				
				hitBoxScript = hitBox.GetComponent<HitBox>();
				hitBoxScript.reactable = false;
				hitBoxScript.HitBoxDecay(1f);
				hitBoxScript.explosion=true;
				hitBoxScript.breaker=true;
				
				hitBoxTransform = hitBox.transform;
				hitBoxTransform.rotation = gameObject.transform.rotation;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
				
				if(count==1){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx,yy+21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx,yy+21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==2){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx,yy-21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx,yy-21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==3){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+54,yy);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-54,yy);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==4){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+108,yy+21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-108,yy+21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==5){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+108,yy-21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-108,yy-21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==6){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+162,yy);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-162,yy);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==7){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+216,yy+21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-216,yy+21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==8){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+216,yy-21);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-216,yy-21);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
				else if(count==9){
					if(playerNum==1){
						hitBoxTransform.position= new Vector2(xx+270, yy);
					}
					if(playerNum==2){
						hitBoxTransform.position= new Vector2(xx-270, yy);
					}
					hitBoxCollider.size = new Vector2(10f,10f);
					hitBoxCollider.offset = new Vector2(0f,-9f);
				}
					
				// Boxes outside x ±150 or outside y 15 to -40 are destroyed. Destroy takes effect
				// at the end of the frame, so the field writes below still run on the object.
				if(hitBoxTransform.position.x>150 || hitBoxTransform.position.x<-150){
					Destroy(hitBox);
				}
				if (hitBoxTransform.position.y>15 || hitBoxTransform.position.y<-40){
					Destroy(hitBox);
				}
					
				
				
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.damageValue=DamageCalc(140,1);
				hitBoxScript.damageOrHeal="damage";
				hitBoxScript.stunNumber=1;
				// Counts 1, 4 and 7 skip the wait, so spawns come in 0.4 s waves: {1,2}, {3},
				// {4,5}, {6}, {7,8}, {9}.
				if(count==2){
					yield return new WaitForSeconds(.4f);
				}
				else if(count==3){
					yield return new WaitForSeconds(.4f);
				}
				else if(count==5){
					yield return new WaitForSeconds(.4f);
				}
				else if(count==6){
					yield return new WaitForSeconds(.4f);
				}
				else if(count==8){
					yield return new WaitForSeconds(.4f);
				}
				else if(count==9){
					yield return new WaitForSeconds(.4f);
				}
				count+=1;
				
			}
			else{
				yield return new WaitForSeconds(.1f);	
				// Same early exit as ExampleB; any count above 9 already ends this loop.
				if(!vs.roundStarted){
					count=15;
				}
			}
		}
	}
	/// <summary>
	/// Same straight six-tile line as ExampleA, but with dust hitboxes, 70 base damage and a log of
	/// each count.
	/// </summary>
	IEnumerator ExampleD() {
		player.moveEnabled = false;
		float xx=player.transform.position.x;
		float yy=player.transform.position.y;
		int count=1;
		int dir=0;
		
		//Start of Code//
		if(playerNum==1){
			dir=1;
		}
		else if(playerNum==2){
			dir=-1;
		}
		else{
			dir=0;	
		}
		while (count<7){
			if(!turnBar.gamePaused){
				hitBox = Instantiate(Resources.Load("Prefabs/HitBox"), new Vector3(0f,3f, 0f), Quaternion.identity) as GameObject;
				hitBox.transform.parent = GameObject.Find (playerName).transform;
				Debug.Log(count);
				hitBoxScript = hitBox.GetComponent<HitBox>();
				hitBoxScript.reactable = false;
				hitBoxScript.HitBoxDecay(4f);
				hitBoxScript.grounded = true;
				hitBoxScript.dust=true;
				
				hitBoxTransform = hitBox.transform;
				hitBoxTransform.rotation = gameObject.transform.rotation;
				hitBoxCollider = hitBox.GetComponent<BoxCollider2D>();
				
				
				
				hitBoxTransform.position= new Vector2(xx+53f*count*dir, yy);
				hitBoxCollider.size = new Vector2(10f,10f);
				
				
				hitBoxScript.playerInt = playerNum;
				hitBoxScript.damageValue=DamageCalc(70,1);
				// Only the first, nearest box calls DamageCalc with 2 as its second argument
				// instead of 1.
				if(count==1){
					hitBoxScript.damageValue=DamageCalc(70,2);
				}
				hitBoxScript.damageOrHeal="damage";
				hitBoxScript.stunNumber=1;
				
				yield return new WaitForSeconds(.1f);
				count+=1;
			}
			else{
				yield return new WaitForSeconds(.1f);	
			}
		}
	}
}
