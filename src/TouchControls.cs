/*
 * Routes on-screen pad buttons to movement, attack and card-cycling calls for the locally
 * controlled player. Start turns the object on only in pad touch mode and launches the Initialize
 * coroutine. After a delay, Initialize finds whichever of Player1 or Player2 is local and caches
 * its Player and AttackList, plus the shared Draw and InGameOptions components. Action reads those
 * cached references on every button press, so it relies on Initialize having filled them first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TouchControls : MonoBehaviour {

    public Player player;
    public AttackList attackList;
    public Draw draw;
    public InGameOptions options;

    //Start Functions
	void Start () {
        // Any other touchMode value disables this object, so its buttons never reach Action.
        if (Data.data.touchMode == "Pad") {
            gameObject.SetActive(true);
            // The string form of StartCoroutine passes 1f as waitTime, so the player lookup
            // happens one second after Start.
            StartCoroutine("Initialize", 1f);

        }
        else {
            gameObject.SetActive(false);
        }
    }

    //Input
    public void Action(string action) {
        // Presses are ignored while menuToggle is false; only true lets a press through.
        if (options.menuToggle == false) {
            return;
        }
        switch (action) {
            case "Up":
                player.moveDirection = "up";
                if (player.MoveCheck("up")) {
                    player.MoveAnimate("up");
                }
                // ResetMoveMash is scheduled 0.2 s ahead while moveMash is set now, so the flag
                // stays true for roughly that window after each press.
                player.Invoke("ResetMoveMash", 0.2f);
                player.moveMash = true;
                break;

            case "Down":
                player.moveDirection = "down";
                if (player.MoveCheck("down"))
                {
                    player.MoveAnimate("down");
                }
                player.Invoke("ResetMoveMash", 0.2f);
                player.moveMash = true;
                break;

            case "Left":
                // Left and Right are mirrored by side: for player 1, Left means "back" and Right
                // means "fwd"; for player 2 it is the reverse. This turns screen directions into
                // facing-relative moves.
                if (player.playerID == 1)
                {
                    player.moveDirection = "back";
                    if (player.MoveCheck("back"))
                    {
                        player.MoveAnimate("null");
                    }
                    player.Invoke("ResetMoveMash", 0.2f);
                    player.moveMash = true;

                }
                else if (player.playerID == 2)
                {
                    player.moveDirection = "fwd";
                    if (player.MoveCheck("fwd"))
                    {
                        player.MoveAnimate("null");
                    }
                    player.Invoke("ResetMoveMash", 0.2f);
                    player.moveMash = true;

                }
                else {
                    // A playerID other than 1 or 2 moves nothing and only logs.
                    Debug.Log("move bug");
                }
                break;

            case "Right":
                if (player.playerID == 1)
                {
                    player.moveDirection = "fwd";
                    if (player.MoveCheck("fwd"))
                    {
                        player.MoveAnimate("null");
                    }
                    player.Invoke("ResetMoveMash", 0.2f);
                    player.moveMash = true;

                }
                else if (player.playerID == 2)
                {
                    player.moveDirection = "back";
                    if (player.MoveCheck("back"))
                    {
                        player.MoveAnimate("null");
                    }
                    player.Invoke("ResetMoveMash", 0.2f);
                    player.moveMash = true;


                }
                else
                {
                    Debug.Log("move bug");
                }
                break;

            case "Card":
                attackList.InitCardAttack();
                break;

            case "Auto":
                attackList.InitAutoAttack();
                break;

            case "Cycle":
                draw.Cycle();
                break;
        }
    }

    IEnumerator Initialize(float waitTime) {
        yield return new WaitForSeconds(waitTime);

        // A player that is already assigned skips the whole lookup, leaving the other references
        // as they were.
        if (player == null) {

            // Player1 is checked first, and its isLocalPlayer flag decides whether this client
            // uses it.
            if (GameObject.Find("Player1") != null && GameObject.Find("Player1").GetComponent<Player>().isLocalPlayer == true) {
                player = GameObject.Find("Player1").GetComponent<Player>();
                attackList = player.GetComponent<AttackList>();
                draw = GameObject.Find("Disk Drive").GetComponent<Draw>();
                options = GameObject.Find("Options").GetComponent<InGameOptions>();

            }
            else if (GameObject.Find("Player2") != null && GameObject.Find("Player2").GetComponent<Player>().isLocalPlayer == true) {
                player = GameObject.Find("Player2").GetComponent<Player>();
                attackList = player.GetComponent<AttackList>();
                draw = GameObject.Find("Disk Drive").GetComponent<Draw>();
                options = GameObject.Find("Options").GetComponent<InGameOptions>();
            }
            else {
                // When neither player is local, a fresh coroutine starts after 0.2 s and then
                // waits its own 1 s, so retries run about every 1.2 s until one is found.
                yield return new WaitForSeconds(0.2f);
                StartCoroutine(Initialize(1f));
            }
            
        }
    }
}
