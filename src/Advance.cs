/*
 * Moves tile ownership across an eighteen-tile board so a player can push their territory one
 * column at a time into the opponent's half, win back their own columns, or extend the single row
 * they stand in, and later undoes timed pushes. A local entry point (InitializeAdvance,
 * InitializeReclaim or Sunder) works out a depth from current ownership and sends it to the server
 * as a Command. The server relays it as a ClientRpc, so every client applies the same claims.
 * Update, on any copy whose tier is 1 or 2, counts a 25-second window; unless the player is
 * standing in the pushed columns, it reverts the deepest one locally and through a reset Command
 * that the server relays to all clients. AdvanceReset and RpcResetColors run around each change to
 * straighten rows and redraw the tiles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// The component sits on a player object beside a Player component, so each player object has its
/// own copy on every client, and playerID on that Player decides which side a copy acts for. All
/// copies write into the same eighteen Tile objects. The code reads the board as three rows of six
/// tiles (1-6, 7-12, 13-18), and a column c means tiles c, c+6 and c+12. Player 1's claims move
/// toward higher column numbers and player 2's toward lower ones.
/// </summary>
public class Advance : NetworkBehaviour {

    /*values for tiles
    0 - regular state
    1 - you own
    2 - other player owns
    3 - magnus' skill 1
    4 - magnus' skill 2
    5 - magnus' traps
    */

    public Tile tile1;
    public Tile tile2;
    public Tile tile3;
    public Tile tile4;
    public Tile tile5;
    public Tile tile6;
    public Tile tile7;
    public Tile tile8;
    public Tile tile9;
    public Tile tile10;
    public Tile tile11;
    public Tile tile12;
    public Tile tile13;
    public Tile tile14;
    public Tile tile15;
    public Tile tile16;
    public Tile tile17;

    public Tile tile18;

    //Variables that store the status of the certain tiles
    public int t2status;
    /// <summary>
    /// Each tN status holds the currentStatus read from tile N just before tileStatus was last
    /// called on it by this component. AdvanceReset passes these cached values when it swaps tiles
    /// instead of reading currentStatus again, so a swap reuses whatever was read at the last claim
    /// or revert of that tile.
    /// </summary>
    public int t8status;
    public int t14status;
    public int t3status;
    public int t9status;
    public int t15status;
    public int t4status;
    public int t10status;
    public int t16status;
    public int t5status;
    public int t11status;
    public int t17status;

    /// <summary>
    /// Found by object name. Update repeats the search while either reference is null, so player
    /// objects that appear after Start are still picked up.
    /// </summary>
    public GameObject player1;
    public GameObject player2;

    /// <summary>
    /// The Player on this same object. Its playerID is expected to be 1 or 2 and selects the branch
    /// in every method here. Any other value makes the initialize methods only log a message, and
    /// Update does nothing for it.
    /// </summary>
    public Player playerAdvancing;
    /// <summary>
    /// MAdvance plays when player 1 advances and PAdvance when player 2 does. Both are scene
    /// objects looked up by name, shared by both players' copies, and each is fired with a trigger
    /// of the same name.
    /// </summary>
    public Animator MAdvance;
    public Animator PAdvance;

    /// <summary>
    /// The board's StateManager supplies p1Output and p2Output. These are the tile numbers that
    /// Update copies into p1Loc and p2Loc every frame, and every occupancy check here compares
    /// against them.
    /// </summary>
    public GameObject board;
    public StateManager stateManager;

    /// <summary>
    /// While turnBar.gamePaused is true, Update neither adds time to advanceTimer nor runs the
    /// revert check, so a pause freezes any pending revert.
    /// </summary>
    public TurnBar turnBar;

    //tier that the players are allowed to charge to: 0 is default (only front row charge), 1 is 2 rows charge, 2 is 3 row charge.
    public int tier;

    //Represents the location of player 1 as reported by the state manager
    [SyncVar]
    private int p1Loc;

    //Represents the location of player 2 as reported by the state manager
    [SyncVar]
    private int p2Loc;

    //Boolean that triggers only if the player gets something thrown at them, letting them reset.
    public bool advanceRecall;

    //Boolean that stores whether or not the advance has completed its course of two rows
    public bool tierComplete;
    //Float that stores when the advance began
    public float advanceTimer;

    public bool finished;

    /// <summary>
    /// Resolves every reference by exact object name, so renaming a scene object breaks this
    /// lookup. GameObject.Find returns null for a missing or inactive object, and the chained
    /// GetComponent then throws. The method ends with no recall pending, the completion flag clear
    /// and the timer at zero.
    /// </summary>
    private void Start()
    {
        tile1 = GameObject.Find("Tile 1").GetComponent<Tile>();
        tile2 = GameObject.Find("Tile 2").GetComponent<Tile>();
        tile3 = GameObject.Find("Tile 3").GetComponent<Tile>();
        tile4 = GameObject.Find("Tile 4").GetComponent<Tile>();
        tile5 = GameObject.Find("Tile 5").GetComponent<Tile>();
        tile6 = GameObject.Find("Tile 6").GetComponent<Tile>();
        tile7 = GameObject.Find("Tile 7").GetComponent<Tile>();
        tile8 = GameObject.Find("Tile 8").GetComponent<Tile>();
        tile9 = GameObject.Find("Tile 9").GetComponent<Tile>();
        tile10 = GameObject.Find("Tile 10").GetComponent<Tile>();
        tile11 = GameObject.Find("Tile 11").GetComponent<Tile>();
        tile12 = GameObject.Find("Tile 12").GetComponent<Tile>();
        tile13 = GameObject.Find("Tile 13").GetComponent<Tile>();
        tile14 = GameObject.Find("Tile 14").GetComponent<Tile>();
        tile15 = GameObject.Find("Tile 15").GetComponent<Tile>();
        tile16 = GameObject.Find("Tile 16").GetComponent<Tile>();
        tile17 = GameObject.Find("Tile 17").GetComponent<Tile>();
        tile18 = GameObject.Find("Tile 18").GetComponent<Tile>();

        // Must be in place before any other method here runs, since all of them branch on
        // playerAdvancing.playerID.
        playerAdvancing = GetComponent<Player>();

        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");

        board = GameObject.Find("Battle Grid");
        stateManager = board.GetComponent<StateManager>();

        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();

        // The animators are found globally rather than on this object, so both players' copies
        // trigger the same two scene animators.
        MAdvance = GameObject.Find("MAdvance").GetComponent<Animator>();
        PAdvance = GameObject.Find("PAdvance").GetComponent<Animator>();

        advanceRecall = false;
        tierComplete = false;
        advanceTimer = 0;
    }

    /// <summary>
    /// Refreshes both positions, then runs at most one of four timer blocks chosen by tier and
    /// playerID. Only one can run per frame because a tier-2 block that drops tier to 1 comes after
    /// the tier-1 block for the same player. Each block adds frame time until advanceTimer reaches
    /// 25, then checks whether the player stands in the pushed columns. If so, it winds the timer
    /// back half a second; if not, it reverts the deepest pushed column and lowers tier by one
    /// step.
    /// </summary>
    private void Update()
    {
        // Refreshed on every copy every frame, so the checks below use this machine's view of the
        // state manager rather than waiting on a network update.
        p1Loc = stateManager.p1Output;
        p2Loc = stateManager.p2Output;


        // Retries the name lookup each frame until both player objects exist.
        if (player1 == null || player2 == null)
        {
            player1 = GameObject.Find("Player1");
            player2 = GameObject.Find("Player2");
        }

        //If the tier is one (only allowed to advance 2 rows) and its player 1
        if (tier == 1 && playerAdvancing.playerID == 1)
        {
            //If the time since the advance began is less than 25 seconds, count the time for advance
            if (advanceTimer < 25f && !turnBar.gamePaused)
            {
                // Counts only while unpaused and below 25. For example, at 60 frames per second
                // (deltaTime about 0.0167) it takes roughly 1500 frames to reach the threshold.
                // The check below runs in the same frame that the threshold is crossed.
                advanceTimer = advanceTimer + Time.deltaTime;
            }

            //Else we go into the logic of impending revert on tiles
            if (advanceTimer >= 25f && !turnBar.gamePaused)
            {
                //We check with the server's reported locations if the player has gone 2 rows in the tier
                if (p1Loc == 4 || p1Loc == 10 || p1Loc == 16 || p1Loc == 5 || p1Loc == 11 || p1Loc == 17)
                {
                    //Delay the tolling of the timer by just a fraction of a second until this is the case
                    advanceTimer = advanceTimer - 0.5f;

                }
                else //Else set the previous tiles back to normal
                {
                    // Player 1 is in neither column 4 nor column 5, so column 4 (tiles 4, 10, 16)
                    // goes back to player 2. Had player 1 been on any of 4, 10, 16, 5, 11 or 17,
                    // the timer would have dropped to 24.5 and the check would run again after
                    // another half second of unpaused time. The push therefore lasts as long as
                    // player 1 stays inside it.
                    tile4.playerTile = 2;
                    tile10.playerTile = 2;
                    tile16.playerTile = 2;

                    // Each tile is given its own currentStatus back, with false as the second
                    // argument as in every revert, so only ownership changes. The reads are also
                    // kept in the tN status fields for later AdvanceReset swaps.
                    t4status = tile4.currentStatus;
                    t10status = tile10.currentStatus;
                    t16status = tile16.currentStatus;

                    tile4.tileStatus(t4status, false);
                    tile10.tileStatus(t10status, false);
                    tile16.tileStatus(t16status, false);

                    advanceRecall = false;

                    // Clearing the timer and setting tier to 0 stops this block. tier stays 0
                    // until InitializeAdvance, InitializeReclaim or RpcSunder sets it again.
                    advanceTimer = 0;
                    tier = 0;

                    // Sends the same revert to the server, which applies it to its copy and relays
                    // it to every client through RpcP1ResetT1, so machines that never ran this
                    // timer end with the same ownership.
                    CmdP1ResetT1();
                }
            }

        }

        //If the tier is two (only allowed to advance 3 rows) and its player 1
        if (tier == 2 && playerAdvancing.playerID == 1)
        {
            //If the time since the advance began is less than 25 seconds, count the time for advance
            if (advanceTimer < 25f && !turnBar.gamePaused)
            {
                // Same timing as the tier-1 block. RpcBeginAdvanceP1 or RpcSunder cleared the
                // timer when this push started.
                advanceTimer = advanceTimer + Time.deltaTime;
            }

            //Else we go into the logic of impending revert on tiles
            if (advanceTimer >= 25f && !turnBar.gamePaused)
            {
                //We check with the server's reported locations if the player has gone 3 rows in the tier
                if (p1Loc == 5 || p1Loc == 11 || p1Loc == 17)
                {
                    //Delay the tolling of the timer by just a fraction of a second until this is the case
                    advanceTimer = advanceTimer - 0.5f;

                }
                else //Else set the previous tiles back to normal
                {
                    // Player 1 is outside column 5, so tiles 5, 11 and 17 return to player 2.
                    // Standing on any of those three tiles would instead keep the timer hovering
                    // just under 25.
                    tile5.playerTile = 2;
                    tile11.playerTile = 2;
                    tile17.playerTile = 2;

                    t5status = tile5.currentStatus;
                    t11status = tile11.currentStatus;
                    t17status = tile17.currentStatus;

                    tile5.tileStatus(t5status, false);
                    tile11.tileStatus(t11status, false);
                    tile17.tileStatus(t17status, false);

                    advanceRecall = false;
                    tierComplete = false;
                    // tier steps down to 1 rather than 0 because column 4 is still pushed.
                    // advanceTimer is not cleared here. On the next unpaused frame the tier-1
                    // block above therefore finds it at or above 25 and runs its own occupancy
                    // check at once. If player 1 is in neither column 4 nor 5, column 4 reverts as
                    // well.
                    tier = 1;

                    // Server-side repeat of this revert, relayed to all clients by RpcP1ResetT2.
                    CmdP1ResetT2();
                }
            }
        }

        //If the tier is one (only allowed to advance 2 rows) and its player 2
        if (tier == 1 && playerAdvancing.playerID == 2)
        {
            //If the time since the advance began is less than 25 seconds, count the time for advance
            if (advanceTimer < 25f && !turnBar.gamePaused)
            {
                // Player 2's blocks mirror player 1's with columns counted from the other side.
                // Tier 1 means column 3 (tiles 3, 9, 15) has been pushed, and tier 2 means column
                // 2 (tiles 2, 8, 14) has been pushed as well.
                advanceTimer = advanceTimer + Time.deltaTime;
            }

            //Else we go into the logic of impending revert on tiles
            if (advanceTimer >= 25f && !turnBar.gamePaused)
            {
                //We check with the server's reported locations if the player has gone 2 rows in the tier
                if (p2Loc == 3 || p2Loc == 9 || p2Loc == 15 || p2Loc == 2 || p2Loc == 8 || p2Loc == 14)
                {
                    //Delay the tolling of the timer by just a fraction of a second until this is the case
                    advanceTimer = advanceTimer - 0.5f;

                }
                else //Else set the previous tiles back to normal
                {
                    // Player 2 is in neither column 3 nor column 2, so column 3 goes back to
                    // player 1. For example, p2Loc 9 would have kept the push alive, while p2Loc
                    // 10 lets this revert run.
                    tile3.playerTile = 1;
                    tile9.playerTile = 1;
                    tile15.playerTile = 1;

                    t3status = tile3.currentStatus;
                    t9status = tile9.currentStatus;
                    t15status = tile15.currentStatus;

                    tile3.tileStatus(t3status, false);
                    tile9.tileStatus(t9status, false);
                    tile15.tileStatus(t15status, false);

                    advanceRecall = false;
                    advanceTimer = 0;
                    tier = 0;

                    // Server-side repeat of this revert, relayed to all clients by RpcP2ResetT1.
                    CmdP2ResetT1();
                }
            }
        }


        //If the tier is two (only allowed to advance 3 rows) and its player 2
        if (tier == 2 && playerAdvancing.playerID == 2)
        {
            //If the time since the advance began is less than 25 seconds, count the time for advance
            if (advanceTimer < 25f && !turnBar.gamePaused)
            {
                advanceTimer = advanceTimer + Time.deltaTime;
            }

            //Else we go into the logic of impending revert on tiles
            if (advanceTimer >= 25f && !turnBar.gamePaused)
            {
                //We check with the server's reported locations if the player has gone 3 rows in the tier
                if (p2Loc == 2 || p2Loc == 8 || p2Loc == 14)
                {
                    //Delay the tolling of the timer by just a fraction of a second until this is the case
                    advanceTimer = advanceTimer - 0.5f;

                }
                else //Else set the previous tiles back to normal
                {
                    // Player 2 has left column 2, so tiles 2, 8 and 14 return to player 1. tier
                    // drops to 1 because column 3 stays pushed.
                    tile2.playerTile = 1;
                    tile8.playerTile = 1;
                    tile14.playerTile = 1;

                    t2status = tile2.currentStatus;
                    t8status = tile8.currentStatus;
                    t14status = tile14.currentStatus;

                    tile2.tileStatus(t2status, false);
                    tile8.tileStatus(t8status, false);
                    tile14.tileStatus(t14status, false);

                    advanceRecall = false;
                    // As in player 1's tier-2 branch, the timer keeps its value, so the tier-1
                    // check for column 3 runs on the next unpaused frame.
                    tier = 1;

                    // Server-side repeat of this revert, relayed to all clients by RpcP2ResetT2.
                    CmdP2ResetT2();
                }
            }
        }
    }

    /// <summary>
    /// This method checks all the tiles manually for colors and switches them back to the correct healthier colors
    /// </summary>
    public void AdvanceReset()
    {
        // Walks each row from the deep end toward player 1's edge. It swaps any pair where player
        // 1 owns a tile while player 2 owns the tile nearer player 1's edge, so each row ends as
        // one unbroken run per player. The order matters. For example, in row 1 with tiles 2 and 3
        // owned by player 2 and tile 4 by player 1, the 4/3 swap gives tile 3 to player 1 and the
        // 3/2 swap then moves that ownership on to tile 2, all in one call.
        if (tile5.playerTile == 1 && tile4.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile5.playerTile = 2; //Switch both tiles
            tile4.playerTile = 1;
            // Swapped tiles are given their cached tN status values with true, the same flag a
            // claim uses. The caches were filled the last time each tile was claimed or reverted
            // by this component, not read now.
            tile5.tileStatus(t5status,true);
            tile4.tileStatus(t4status, true);
        }

        if (tile4.playerTile == 1 && tile3.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile4.playerTile = 2; //Switch both tiles
            tile3.playerTile = 1;
            tile4.tileStatus(t4status, true);
            tile3.tileStatus(t3status, true);
        }

        if (tile3.playerTile == 1 && tile2.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile3.playerTile = 2; //Switch both tiles
            tile2.playerTile = 1;
            tile3.tileStatus(t3status, true);
            tile2.tileStatus(t2status, true);
        }

        // Row 2 gets the same deep-to-shallow pass over tiles 8 to 11.
        if (tile11.playerTile == 1 && tile10.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile11.playerTile = 2; //Switch both tiles
            tile10.playerTile = 1;
            tile11.tileStatus(t11status, true);
            tile10.tileStatus(t10status, true);
        }

        if (tile10.playerTile == 1 && tile9.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile10.playerTile = 2; //Switch both tiles
            tile9.playerTile = 1;
            tile10.tileStatus(t10status, true);
            tile9.tileStatus(t9status, true);
        }

        if (tile9.playerTile == 1 && tile8.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile9.playerTile = 2; //Switch both tiles
            tile8.playerTile = 1;
            tile9.tileStatus(t9status, true);
            tile8.tileStatus(t8status, true);
        }

        // Row 3 covers tiles 14 to 17. Tiles 1, 6, 7, 12, 13 and 18 never take part in a swap.
        if (tile17.playerTile == 1 && tile16.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile17.playerTile = 2; //Switch both tiles
            tile16.playerTile = 1;
            tile17.tileStatus(t17status, true);
            tile16.tileStatus(t16status, true);
        }

        if (tile16.playerTile == 1 && tile15.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile16.playerTile = 2; //Switch both tiles
            tile15.playerTile = 1;
            tile16.tileStatus(t16status, true);
            tile15.tileStatus(t15status, true);
        }

        if (tile15.playerTile == 1 && tile14.playerTile == 2)  //If there is noone on the tile, but the status is showing and player one is looking at it
        {
            tile15.playerTile = 2; //Switch both tiles
            tile14.playerTile = 1;
            tile15.tileStatus(t15status, true);
            tile14.tileStatus(t14status, true);
        }

        // ColorCheck runs on all eighteen tiles once, after every swap in every row has been made.
        RpcResetColors();
    }

	/// <summary>
	/// Initializes the depth of the advance for a player who uses it.
	/// </summary>
	public void InitializeAdvance()
	{
	    // Only the owning client picks a depth. On the other copies of this player object the call
	    // returns at once.
	    if (!isLocalPlayer)
	    {
	        return;
	    }

	    // Player 1's columns are tested from deepest to shallowest, so the furthest fully owned
	    // column decides. Column 4 owned gives 2 (push into column 5), column 3 owned gives 1
	    // (push into column 4), column 2 owned gives -1 (claim column 3), and none of these gives
	    // -2 (claim column 2). For example, tiles 3, 9 and 15 owned but tile 10 not gives tier 1.
	    if (playerAdvancing.playerID == 1)
	    {
	        //Certain logic if a player stacks advances
	        if (tile4.playerTile == 1 && tile10.playerTile == 1 && tile16.playerTile == 1)
	        {
	            tier = 2;
            }
            else if (tile3.playerTile == 1 && tile9.playerTile == 1 && tile15.playerTile == 1)
	        {
	            tier = 1;
            }
            else if (tile2.playerTile == 1 && tile8.playerTile == 1 && tile14.playerTile == 1)
            {
                tier = -1;
            }
            else
	        {
	            tier = -2;  //Nothing has been changed
	        }

	        if (!isLocalPlayer)
	            return;

	        // The depth travels as a Command argument because only this client computed it.
	        // RpcBeginAdvanceP1 then applies it on every client. tier itself stays set on this
	        // copy, and a value of 1 or 2 is what arms the timer in Update.
	        CmdBeginAdvanceP1(tier);
        }
	    else if (playerAdvancing.playerID == 2)
	    {
            //Certain logic if a player stacks advances
            if (tile3.playerTile == 2 && tile9.playerTile == 2 && tile15.playerTile == 2)
	        {
	            // Column 3 is already player 2's, so the next step pushes into column 2. Further
	            // down, column 4 owned gives 1 (push into column 3), column 5 owned gives -1
	            // (claim column 4), and otherwise -2 (claim column 5).
	            tier = 2;
            }
            else if (tile4.playerTile == 2 && tile10.playerTile == 2 && tile16.playerTile == 2)
	        {
	            tier = 1;
            }
            else if (tile5.playerTile == 2 && tile11.playerTile == 2 && tile17.playerTile == 2)
            {
                tier = -1;
            }
            else
	        {
	            tier = -2;      //Nothing has been changed
	        }

	        if (!isLocalPlayer)
	            return;

	        // Sent to the server and relayed to all clients by RpcBeginAdvanceP2, with tier kept
	        // locally for Update's timer.
	        CmdBeginAdvanceP2(tier);
        }
        else
	    {
	        // Reached for any playerID other than 1 or 2. tier is left unchanged and nothing is
	        // sent.
	        Debug.Log("No player found");
	    }
    }

    /// <summary>
    /// Initializes the reclaim of a tile for a player who uses reclaim. Seperated from regular depth because there is no logic associated with the set depth of an advance
    /// </summary>
    public void InitializeReclaim()
    {
        if (!isLocalPlayer)
        {
            return;
        }

        // Computes tier exactly as InitializeAdvance does, but sends the depth only when it is
        // negative. Reclaim can therefore only win back column 2 or 3 for player 1 (column 5 or 4
        // for player 2) and never pushes into the opponent's half. tier is still overwritten when
        // nothing is sent.
        if (playerAdvancing.playerID == 1)
        {
            //Certain logic if a player stacks advances
            if (tile4.playerTile == 1 && tile10.playerTile == 1 && tile16.playerTile == 1)
            {
                tier = 2;
            }
            else if (tile3.playerTile == 1 && tile9.playerTile == 1 && tile15.playerTile == 1)
            {
                tier = 1;
            }
            else if (tile2.playerTile == 1 && tile8.playerTile == 1 && tile14.playerTile == 1)
            {
                tier = -1;
            }
            else
            {
                tier = -2;  //Nothing has been changed
            }

            if (!isLocalPlayer)
                return;

            // For example, tiles 3, 9 and 15 owned gives tier 1, so no command goes out. Tiles 2,
            // 8 and 14 owned with tile 9 missing gives -1, and column 3 is reclaimed.
            if(tier < 0)
                CmdBeginAdvanceP1(tier);
        }
        else if (playerAdvancing.playerID == 2)
        {
            //Certain logic if a player stacks advances
            if (tile3.playerTile == 2 && tile9.playerTile == 2 && tile15.playerTile == 2)
            {
                tier = 2;
            }
            else if (tile4.playerTile == 2 && tile10.playerTile == 2 && tile16.playerTile == 2)
            {
                tier = 1;
            }
            else if (tile5.playerTile == 2 && tile11.playerTile == 2 && tile17.playerTile == 2)
            {
                tier = -1;
            }
            else
            {
                tier = -2;      //Nothing has been changed
            }

            if (!isLocalPlayer)
                return;

            // Player 2 mirror: -2 reclaims column 5 and -1 reclaims column 4. A result of 1 or 2
            // sends nothing.
            if (tier < 0)
                CmdBeginAdvanceP2(tier);
        }
        else
        {
            Debug.Log("No player found");
        }
    }

    /// <summary>
    /// Networking stuff for player 1, for the command that must be run on the server
    /// </summary>
    /// <param name="tierSend"></param>
    [Command]
    public void CmdBeginAdvanceP1(int tierSend)
    {
        // Runs on the server at the owning client's request. The isServer guard keeps the relay
        // from running anywhere else, and the ClientRpc makes every client apply the same depth.
        if (!isServer)
            return;

        RpcBeginAdvanceP1(tierSend);
    }

    /// <summary>
    /// Player 2 counterpart of the relay above, with the same server-only guard.
    /// </summary>
    [Command]
    public void CmdBeginAdvanceP2(int tierSend)
    {
        if (!isServer)
            return;

        RpcBeginAdvanceP2(tierSend);
    }

    /// <summary>
    /// Applies one player-1 advance step on every client. It first straightens rows with
    /// AdvanceReset, then claims the column that tierNumber names (-2 for column 2, -1 for column
    /// 3, 1 for column 4, 2 for column 5), skipping the one tile player 2 stands on. It then plays
    /// the player-1 animation and straightens rows again. If every tile of the target column is
    /// already player 1's, that step claims nothing. Any other tierNumber, such as 0, claims
    /// nothing but still runs both resets and the animation.
    /// </summary>
    [ClientRpc]
    public void RpcBeginAdvanceP1(int tierNumber)
    {
        //run through an advanceReset - important step so the logic works out in the end
        AdvanceReset();

        //Set everything to facilitate an advance and then bring it back
        if (tierNumber == -2)
        {
            //Std advance
            if (tile2.playerTile != 1 || tile8.playerTile != 1 || tile14.playerTile != 1)
            {
                // advanceRecall is raised by the -2, -1 and 1 steps when they claim tiles. The
                // tier-2 step further down leaves it as it was.
                advanceRecall = true;
                // The tile under player 2 keeps its owner and only the other two tiles of the
                // column change. For example, p2Loc 8 claims tiles 2 and 14 and leaves tile 8 with
                // player 2.
                if (p2Loc == 2)
                {
                    tile8.playerTile = 1;
                    tile14.playerTile = 1;
                    t8status = tile8.currentStatus;
                    t14status = tile14.currentStatus;
                    tile8.tileStatus(t8status, true);
                    tile14.tileStatus(t14status, true);
                    // Every tile claimed in this method gets revert set to true, and nothing in
                    // this component sets it back to false.
                    tile8.revert = true;
                    tile14.revert = true;
                }
                else if (p2Loc == 8)
                {
                    tile2.playerTile = 1;
                    tile14.playerTile = 1;
                    t2status = tile2.currentStatus;
                    t14status = tile14.currentStatus;
                    tile2.tileStatus(t2status, true);
                    tile14.tileStatus(t14status, true);
                    tile2.revert = true;
                    tile14.revert = true;
                }
                else if (p2Loc == 14)
                {
                    tile8.playerTile = 1;
                    tile2.playerTile = 1;
                    t8status = tile8.currentStatus;
                    t2status = tile2.currentStatus;
                    tile8.tileStatus(t8status, true);
                    tile2.tileStatus(t2status, true);
                    tile2.revert = true;
                    tile8.revert = true;
                }
                else
                {
                    // Player 2 is not in column 2, so all three tiles are claimed, including any
                    // that player 1 already held.
                    tile2.playerTile = 1;
                    tile8.playerTile = 1;
                    tile14.playerTile = 1;
                    t2status = tile2.currentStatus;
                    t8status = tile8.currentStatus;
                    t14status = tile14.currentStatus;
                    tile2.tileStatus(t2status, true);
                    tile8.tileStatus(t8status, true);
                    tile14.tileStatus(t14status, true);
                    tile2.revert = true;
                    tile8.revert = true;
                    tile14.revert = true;
                }
            }
        }

        // -1 claims column 3 (tiles 3, 9, 15) under the same rule of skipping player 2's tile.
        if (tierNumber == -1)
        {
            if (tile3.playerTile != 1 || tile9.playerTile != 1 || tile15.playerTile != 1)
            {
                advanceRecall = true;
                // For example, p2Loc 3 claims tiles 9 and 15 only.
                if (p2Loc == 3)
                {
                    tile9.playerTile = 1;
                    tile15.playerTile = 1;
                    t9status = tile9.currentStatus;
                    t15status = tile15.currentStatus;
                    tile9.tileStatus(t9status, true);
                    tile15.tileStatus(t15status, true);
                    tile9.revert = true;
                    tile15.revert = true;
                }
                else if (p2Loc == 9)
                {
                    tile3.playerTile = 1;
                    tile15.playerTile = 1;
                    t3status = tile3.currentStatus;
                    t15status = tile15.currentStatus;
                    tile3.tileStatus(t3status, true);
                    tile15.tileStatus(t15status, true);
                    tile3.revert = true;
                    tile15.revert = true;
                }
                else if (p2Loc == 15)
                {
                    tile9.playerTile = 1;
                    tile3.playerTile = 1;
                    t9status = tile9.currentStatus;
                    t3status = tile3.currentStatus;
                    tile9.tileStatus(t9status, true);
                    tile3.tileStatus(t3status, true);
                    tile9.revert = true;
                    tile3.revert = true;
                }
                else
                {
                    tile3.playerTile = 1;
                    tile9.playerTile = 1;
                    tile15.playerTile = 1;
                    t3status = tile3.currentStatus;
                    t9status = tile9.currentStatus;
                    t15status = tile15.currentStatus;
                    tile3.tileStatus(t3status, true);
                    tile9.tileStatus(t9status, true);
                    tile15.tileStatus(t15status, true);
                    tile3.revert = true;
                    tile9.revert = true;
                    tile15.revert = true;
                }
            }
        }

        //start the 1 row forward advance
        if (tierNumber == 1)
        {
            // Clears the 25-second window counted in Update. This runs on every client's copy, but
            // only copies whose tier is 1 or 2 count it.
            advanceTimer = 0;

            //For tile4, this checks if row 1 is not colored player 2(aka enemy) so the advance doesnt go wrong
            if (tile4.playerTile != 1 || tile10.playerTile != 1 || tile16.playerTile != 1)
            {
                // Column 4 lies in player 2's half. This is the push that Update later reverts
                // unless player 1 is in column 4 or 5 when the window ends.
                advanceRecall = true;
                if (p2Loc == 4)
                {
                    tile10.playerTile = 1;
                    tile16.playerTile = 1;
                    t10status = tile10.currentStatus;
                    t16status = tile16.currentStatus;
                    tile10.tileStatus(t10status, true);
                    tile16.tileStatus(t16status, true);
                    tile10.revert = true;
                    tile16.revert = true;
                }
                else if (p2Loc == 10)
                {
                    tile4.playerTile = 1;
                    tile16.playerTile = 1;
                    t4status = tile4.currentStatus;
                    t16status = tile16.currentStatus;
                    tile4.tileStatus(t4status, true);
                    tile16.tileStatus(t16status, true);
                    tile4.revert = true;
                    tile16.revert = true;
                }
                else if (p2Loc == 16)
                {
                    tile10.playerTile = 1;
                    tile4.playerTile = 1;
                    t10status = tile10.currentStatus;
                    t4status = tile4.currentStatus;
                    tile10.tileStatus(t10status, true);
                    tile4.tileStatus(t4status, true);
                    tile10.revert = true;
                    tile4.revert = true;
                }
                else
                {
                    tile4.playerTile = 1;
                    tile10.playerTile = 1;
                    tile16.playerTile = 1;
                    t4status = tile4.currentStatus;
                    t10status = tile10.currentStatus;
                    t16status = tile16.currentStatus;
                    tile4.tileStatus(t4status, true);
                    tile10.tileStatus(t10status, true);
                    tile16.tileStatus(t16status, true);
                    tile4.revert = true;
                    tile10.revert = true;
                    tile16.revert = true;
                }
            }
        }

        //start the 2nd step of the advancing via tierNumber
        if (tierNumber == 2)
        {
            // The tier-2 step also clears the window, then acts only if the opening AdvanceReset
            // left column 4 wholly player 1's, so column 5 is never claimed while column 4 has a
            // gap.
            advanceTimer = 0;

            //This part is the 2 row forward advance, only once the first row is already owned
            if (tile4.playerTile == 1 && tile10.playerTile == 1 && tile16.playerTile == 1)
            {
                if (tile5.playerTile != 1 || tile11.playerTile != 1 || tile17.playerTile != 1)
                {
                    // For example, with column 4 owned and p2Loc 17, this step claims tiles 11 and
                    // 5 and leaves 17 with player 2.
                    if (p2Loc == 5)
                    {
                        tile11.playerTile = 1;
                        tile17.playerTile = 1;
                        t11status = tile11.currentStatus;
                        t17status = tile17.currentStatus;
                        tile11.tileStatus(t11status, true);
                        tile17.tileStatus(t17status, true);
                        tile11.revert = true;
                        tile17.revert = true;
                    }
                    else if (p2Loc == 11)
                    {
                        tile5.playerTile = 1;
                        tile17.playerTile = 1;
                        t5status = tile5.currentStatus;
                        t17status = tile17.currentStatus;
                        tile5.tileStatus(t5status, true);
                        tile17.tileStatus(t17status, true);
                        tile5.revert = true;
                        tile17.revert = true;
                    }
                    else if (p2Loc == 17)
                    {
                        tile11.playerTile = 1;
                        tile5.playerTile = 1;
                        t11status = tile11.currentStatus;
                        t5status = tile5.currentStatus;
                        tile11.tileStatus(t11status, true);
                        tile5.tileStatus(t5status, true);
                        tile11.revert = true;
                        tile5.revert = true;
                    }
                    else
                    {
                        tile5.playerTile = 1;
                        tile11.playerTile = 1;
                        tile17.playerTile = 1;
                        t5status = tile5.currentStatus;
                        t11status = tile11.currentStatus;
                        t17status = tile17.currentStatus;
                        tile5.tileStatus(t5status, true);
                        tile11.tileStatus(t11status, true);
                        tile17.tileStatus(t17status, true);
                        tile5.revert = true;
                        tile11.revert = true;
                        tile17.revert = true;
                    }
                }
            }
        }

        //Do an advance in the animator called MAdvance
        MAdvance.SetTrigger("MAdvance");

        //run it again just for proper reset
        AdvanceReset();
    }

    /// <summary>
    /// Player 2 version of the advance step: -2 claims column 5, -1 column 4, 1 column 3, and 2
    /// column 2 (only when column 3 is wholly player 2's). The tile under player 1 is skipped each
    /// time. It runs AdvanceReset before and after the claims and fires PAdvance last.
    /// </summary>
    [ClientRpc]
    public void RpcBeginAdvanceP2(int tierNumber)
    {
        //run through an advanceReset - important step so the logic works out in the end
        AdvanceReset();

        //Set everything to facilitate an advance and then bring it back
        if (tierNumber == -2)
        {
            //Std
            if (tile5.playerTile != 2 || tile11.playerTile != 2 || tile17.playerTile != 2)
            {
                advanceRecall = true;
                // For example, p1Loc 11 claims tiles 5 and 17 and leaves tile 11 with player 1.
                if (p1Loc == 5)
                {
                    tile11.playerTile = 2;
                    tile17.playerTile = 2;
                    t11status = tile11.currentStatus;
                    t17status = tile17.currentStatus;
                    tile11.tileStatus(t11status, true);
                    tile17.tileStatus(t17status, true);
                    tile11.revert = true;
                    tile17.revert = true;
                }
                else if (p1Loc == 11)
                {
                    tile5.playerTile = 2;
                    tile17.playerTile = 2;
                    t5status = tile5.currentStatus;
                    t17status = tile17.currentStatus;
                    tile5.tileStatus(t5status, true);
                    tile17.tileStatus(t17status, true);
                    tile5.revert = true;
                    tile17.revert = true;
                }
                else if (p1Loc == 17)
                {
                    tile11.playerTile = 2;
                    tile5.playerTile = 2;
                    t11status = tile11.currentStatus;
                    t5status = tile5.currentStatus;
                    tile11.tileStatus(t11status, true);
                    tile5.tileStatus(t5status, true);
                    tile11.revert = true;
                    tile5.revert = true;
                }
                else
                {
                    // Player 1 is not in column 5, so all three tiles become player 2's and are
                    // marked for revert.
                    tile5.playerTile = 2;
                    tile11.playerTile = 2;
                    tile17.playerTile = 2;
                    t5status = tile5.currentStatus;
                    t11status = tile11.currentStatus;
                    t17status = tile17.currentStatus;
                    tile5.tileStatus(t5status, true);
                    tile11.tileStatus(t11status, true);
                    tile17.tileStatus(t17status, true);
                    tile5.revert = true;
                    tile11.revert = true;
                    tile17.revert = true;
                }
            }
        }

        if (tierNumber == -1)
        {
            // -1 claims column 4 (tiles 4, 10, 16) with the same skip of player 1's tile.
            if (tile4.playerTile != 2 || tile10.playerTile != 2 || tile16.playerTile != 2)
            {
                advanceRecall = true;
                if (p1Loc == 4)
                {
                    tile10.playerTile = 2;
                    tile16.playerTile = 2;
                    t10status = tile10.currentStatus;
                    t16status = tile16.currentStatus;
                    tile10.tileStatus(t10status, true);
                    tile16.tileStatus(t16status, true);
                    tile10.revert = true;
                    tile16.revert = true;
                }
                else if (p1Loc == 10)
                {
                    tile4.playerTile = 2;
                    tile16.playerTile = 2;
                    t4status = tile4.currentStatus;
                    t16status = tile16.currentStatus;
                    tile4.tileStatus(t4status, true);
                    tile16.tileStatus(t16status, true);
                    tile4.revert = true;
                    tile16.revert = true;
                }
                else if (p1Loc == 16)
                {
                    tile10.playerTile = 2;
                    tile4.playerTile = 2;
                    t10status = tile10.currentStatus;
                    t4status = tile4.currentStatus;
                    tile10.tileStatus(t10status, true);
                    tile4.tileStatus(t4status, true);
                    tile10.revert = true;
                    tile4.revert = true;
                }
                else
                {
                    tile4.playerTile = 2;
                    tile10.playerTile = 2;
                    tile16.playerTile = 2;
                    t4status = tile4.currentStatus;
                    t10status = tile10.currentStatus;
                    t16status = tile16.currentStatus;
                    tile4.tileStatus(t4status, true);
                    tile10.tileStatus(t10status, true);
                    tile16.tileStatus(t16status, true);
                    tile4.revert = true;
                    tile10.revert = true;
                    tile16.revert = true;
                }
            }
        }

        //start the 1 row forward advance
        if (tierNumber == 1)
        {
            // Clears the window for a push into column 3, the first column on player 1's side that
            // this player-2 timer watches.
            advanceTimer = 0;

            //For tile3, this checks if row 3 is not colored player 2(enemy) so the advance doesnt go wrong
            if (tile3.playerTile != 2 || tile9.playerTile != 2 || tile15.playerTile != 2)
            {
                advanceRecall = true;
                if (p1Loc == 3)
                {
                    tile9.playerTile = 2;
                    tile15.playerTile = 2;
                    t9status = tile9.currentStatus;
                    t15status = tile15.currentStatus;
                    tile9.tileStatus(t9status, true);
                    tile15.tileStatus(t15status, true);
                    tile9.revert = true;
                    tile15.revert = true;
                }
                else if (p1Loc == 9)
                {
                    tile3.playerTile = 2;
                    tile15.playerTile = 2;
                    t3status = tile3.currentStatus;
                    t15status = tile15.currentStatus;
                    tile3.tileStatus(t3status, true);
                    tile15.tileStatus(t15status, true);
                    tile3.revert = true;
                    tile15.revert = true;
                }
                else if (p1Loc == 15)
                {
                    tile9.playerTile = 2;
                    tile3.playerTile = 2;
                    t9status = tile9.currentStatus;
                    t3status = tile3.currentStatus;
                    tile9.tileStatus(t9status, true);
                    tile3.tileStatus(t3status, true);
                    tile9.revert = true;
                    tile3.revert = true;
                }
                else
                {
                    tile3.playerTile = 2;
                    tile9.playerTile = 2;
                    tile15.playerTile = 2;
                    t3status = tile3.currentStatus;
                    t9status = tile9.currentStatus;
                    t15status = tile15.currentStatus;
                    tile3.tileStatus(t3status, true);
                    tile9.tileStatus(t9status, true);
                    tile15.tileStatus(t15status, true);
                    tile3.revert = true;
                    tile9.revert = true;
                    tile15.revert = true;
                }
            }
        }

        //finish the 2 row forward advance
        if (tierNumber == 2)
        {
            advanceTimer = 0;

            // Requires column 3 to be wholly player 2's after the opening AdvanceReset before
            // column 2 is touched.
            if (tile3.playerTile == 2 && tile9.playerTile == 2 && tile15.playerTile == 2)
            {
                if (tile2.playerTile != 2 || tile8.playerTile != 2 || tile14.playerTile != 2)
                {
                    // For example, p1Loc 2 claims tiles 8 and 14 only.
                    if (p1Loc == 2)
                    {
                        tile8.playerTile = 2;
                        tile14.playerTile = 2;
                        t8status = tile8.currentStatus;
                        t14status = tile14.currentStatus;
                        tile8.tileStatus(t8status, true);
                        tile14.tileStatus(t14status, true);
                        tile8.revert = true;
                        tile14.revert = true;
                    }
                    else if (p1Loc == 8)
                    {
                        tile2.playerTile = 2;
                        tile14.playerTile = 2;
                        t2status = tile2.currentStatus;
                        t14status = tile14.currentStatus;
                        tile2.tileStatus(t2status, true);
                        tile14.tileStatus(t14status, true);
                        tile2.revert = true;
                        tile14.revert = true;
                    }
                    else if (p1Loc == 14)
                    {
                        tile8.playerTile = 2;
                        tile2.playerTile = 2;
                        t8status = tile8.currentStatus;
                        t2status = tile2.currentStatus;
                        tile8.tileStatus(t8status, true);
                        tile2.tileStatus(t2status, true);
                        tile2.revert = true;
                        tile8.revert = true;
                    }
                    else
                    {
                        tile2.playerTile = 2;
                        tile8.playerTile = 2;
                        tile14.playerTile = 2;
                        t2status = tile2.currentStatus;
                        t8status = tile8.currentStatus;
                        t14status = tile14.currentStatus;
                        tile2.tileStatus(t2status, true);
                        tile8.tileStatus(t8status, true);
                        tile14.tileStatus(t14status, true);
                        tile2.revert = true;
                        tile8.revert = true;
                        tile14.revert = true;
                    }
                }
            }
        }

        //run an advance animation in the animator
        AdvanceReset();

        PAdvance.SetTrigger("PAdvance");
    }

    /// <summary>
    /// Local entry for the single-row extension. Only the owning client sends CmdSunder, and the
    /// server relays it to every client as RpcSunder.
    /// </summary>
    public void Sunder()
    {
        if (!isLocalPlayer)
        {
            return;
        }
        CmdSunder();
    }

    [Command]
    public void CmdSunder()
    {
        RpcSunder();
    }

    /// <summary>
    /// On every client, straightens rows and clears advanceTimer. It then extends only the row the
    /// advancing player stands in by one tile, unless the opponent stands on that tile, and
    /// recomputes tier from the result. For player 1, the row comes from p1Loc: below 6 is row 1, 7
    /// to 11 is row 2, and 13 to 17 is row 3. The tile claimed is the first one past player 1's
    /// unbroken run from tile 1, 7 or 13.
    /// </summary>
    [ClientRpc]
    public void RpcSunder()
    {
        //Run advance reset, makes everything work
        AdvanceReset();
        //Set advance timer to 0
        advanceTimer = 0;
        //Check for every tile lined up so a player cannot make their own position
        if (playerAdvancing.playerID == 1)
        {
            // The longest run is tested first. For example, with tiles 1, 2 and 3 held by player
            // 1, tile 4 not held and p1Loc 2, the second test matches and tile 4 is claimed unless
            // p2Loc is 4.
            if (p1Loc < 6)
            {
                if (tile4.playerTile == 1 && tile3.playerTile == 1 && tile2.playerTile == 1 && tile1.playerTile == 1)
                {
                    if (p2Loc != 5)
                    {
                        // Tiles 1 to 4 held means tile 5 is claimed, the furthest a sunder reaches
                        // in this row.
                        tile5.playerTile = 1;

                        t5status = tile5.currentStatus;
                        tile5.tileStatus(t5status, true);
                        tile5.revert = true;
                    }
                }
                else if (tile3.playerTile == 1 && tile2.playerTile == 1 && tile1.playerTile == 1)
                {
                    if (p2Loc != 4)
                    {
                        tile4.playerTile = 1;

                        t4status = tile4.currentStatus;
                        tile4.tileStatus(t4status, true);
                        tile4.revert = true;
                    }

                }
                else if (tile2.playerTile == 1 && tile1.playerTile == 1)
                {
                    if (p2Loc != 3)
                    {
                        tile3.playerTile = 1;
                        t3status = tile3.currentStatus;
                        tile3.tileStatus(t3status, true);
                        tile3.revert = true;
                    }

                }
                else if (tile1.playerTile == 1)
                {
                    // Only tile 1 held means the run grows to tile 2. If tile 1 is not player 1's,
                    // the row is left alone.
                    if (p2Loc != 2)
                    {
                        tile2.playerTile = 1;
                        t2status = tile2.currentStatus;
                        tile2.tileStatus(t2status, true);
                        tile2.revert = true;
                    }

                }
            }

            // Row 2 covers tiles 7 to 11 in the same longest-run-first order. A p1Loc of exactly 6
            // or 12 matches no row and claims nothing.
            if (p1Loc > 6 && p1Loc < 12)
            {
                if (tile10.playerTile == 1 && tile9.playerTile == 1 && tile8.playerTile == 1 && tile7.playerTile == 1)
                {
                    if (p2Loc != 11)
                    {
                        tile11.playerTile = 1;

                        t11status = tile11.currentStatus;
                        tile11.tileStatus(t11status, true);
                        tile11.revert = true;
                    }
                }
                else if (tile9.playerTile == 1 && tile8.playerTile == 1 && tile7.playerTile == 1)
                {
                    if (p2Loc != 10)
                    {
                        tile10.playerTile = 1;
                        t10status = tile10.currentStatus;
                        tile10.tileStatus(t10status, true);
                        tile10.revert = true;
                    }

                }
                else if (tile8.playerTile == 1 && tile7.playerTile == 1)
                {
                    if (p2Loc != 9)
                    {
                        tile9.playerTile = 1;
                        t9status = tile9.currentStatus;
                        tile9.tileStatus(t9status, true);
                        tile9.revert = true;
                    }

                }
                else if (tile7.playerTile == 1)
                {

                    if (p2Loc != 8)
                    {
                        tile8.playerTile = 1;
                        t8status = tile8.currentStatus;
                        tile8.tileStatus(t8status, true);
                        tile8.revert = true;
                    }
                }
            }

            // Row 3 covers tiles 13 to 17. A p1Loc of 18 or above matches no row.
            if (p1Loc > 12 && p1Loc < 18)
            {
                if (tile16.playerTile == 1 && tile15.playerTile == 1 && tile14.playerTile == 1 && tile13.playerTile == 1)
                {
                    if (p2Loc != 17)
                    {
                        tile17.playerTile = 1;

                        t17status = tile17.currentStatus;
                        tile17.tileStatus(t17status, true);
                        tile17.revert = true;
                    }
                }
                else if (tile15.playerTile == 1 && tile14.playerTile == 1 && tile13.playerTile == 1)
                {
                    if (p2Loc != 16)
                    {
                        tile16.playerTile = 1;
                        t16status = tile16.currentStatus;
                        tile16.tileStatus(t16status, true);
                        tile16.revert = true;
                    }

                }
                else if (tile14.playerTile == 1 && tile13.playerTile == 1)
                {
                    if (p2Loc != 15)
                    {
                        tile15.playerTile = 1;
                        t15status = tile15.currentStatus;
                        tile15.tileStatus(t15status, true);
                        tile15.revert = true;
                    }

                }
                else if (tile13.playerTile == 1)
                {
                    if (p2Loc != 14)
                    {
                        tile14.playerTile = 1;
                        t14status = tile14.currentStatus;
                        tile14.tileStatus(t14status, true);
                        tile14.revert = true;
                    }
                }
            }

            // Straightens rows after the claim, then plays player 1's animation.
            AdvanceReset();

            MAdvance.SetTrigger("MAdvance");
        }

        // Player 2 mirror, counting inward from tiles 6, 12 and 18. p2Loc below 7 is row 1, 7 to
        // 12 is row 2, and 13 to 18 is row 3. The first tile short of player 2's run is claimed
        // unless player 1 stands on it. For example, with tiles 6 and 5 held and tile 4 not, tile
        // 4 is claimed unless p1Loc is 4.
        if (playerAdvancing.playerID == 2)
        {

            if (p2Loc < 7)
            {
                // Tiles 3 to 6 held means tile 2 is claimed, player 2's deepest reach in this row.
                if (tile3.playerTile == 2 && tile4.playerTile == 2 && tile5.playerTile == 2 && tile6.playerTile == 2)
                {
                    if (p1Loc != 2)
                    {
                        tile2.playerTile = 2;

                        t2status = tile2.currentStatus;
                        tile2.tileStatus(t2status, true);
                        tile2.revert = true;
                    }
                }
                else if (tile4.playerTile == 2 && tile5.playerTile == 2 && tile6.playerTile == 2)
                {
                    if (p1Loc != 3)
                    {
                        tile3.playerTile = 2;

                        t3status = tile3.currentStatus;
                        tile3.tileStatus(t3status, true);
                        tile3.revert = true;
                    }

                }
                else if (tile5.playerTile == 2 && tile6.playerTile == 2)
                {
                    if (p1Loc != 4)
                    {
                        tile4.playerTile = 2;
                        t4status = tile4.currentStatus;
                        tile4.tileStatus(t4status, true);
                        tile4.revert = true;
                    }

                }
                else if (tile6.playerTile == 2)
                {
                    if (p1Loc != 5)
                    {
                        tile5.playerTile = 2;
                        t5status = tile5.currentStatus;
                        tile5.tileStatus(t5status, true);
                        tile5.revert = true;
                    }

                }
            }

            // Row 2 covers tiles 8 to 12, claiming one tile inward from player 2's run.
            if (p2Loc > 6 && p2Loc < 13)
            {
                if (tile9.playerTile == 2 && tile10.playerTile == 2 && tile11.playerTile == 2 && tile12.playerTile == 2)
                {
                    if (p1Loc != 8)
                    {
                        tile8.playerTile = 2;

                        t8status = tile8.currentStatus;
                        tile8.tileStatus(t8status, true);
                        tile8.revert = true;
                    }
                }
                else if (tile10.playerTile == 2 && tile11.playerTile == 2 && tile12.playerTile == 2)
                {
                    if (p1Loc != 9)
                    {
                        tile9.playerTile = 2;

                        t9status = tile9.currentStatus;
                        tile9.tileStatus(t9status, true);
                        tile9.revert = true;
                    }

                }
                else if (tile11.playerTile == 2 && tile12.playerTile == 2)
                {
                    if (p1Loc != 10)
                    {
                        tile10.playerTile = 2;
                        t10status = tile10.currentStatus;
                        tile10.tileStatus(t10status, true);
                        tile10.revert = true;
                    }

                }
                else if (tile12.playerTile == 2)
                {
                    if (p1Loc != 11)
                    {
                        tile11.playerTile = 2;
                        t11status = tile11.currentStatus;
                        tile11.tileStatus(t11status, true);
                        tile11.revert = true;
                    }

                }
            }

            // Row 3 covers tiles 14 to 18, claiming one tile inward from player 2's run.
            if (p2Loc > 12 && p2Loc < 19)
            {
                if (tile15.playerTile == 2 && tile16.playerTile == 2 && tile17.playerTile == 2 && tile18.playerTile == 2)
                {
                    if (p1Loc != 14)
                    {
                        tile14.playerTile = 2;

                        t14status = tile14.currentStatus;
                        tile14.tileStatus(t14status, true);
                        tile14.revert = true;
                    }
                }
                else if (tile16.playerTile == 2 && tile17.playerTile == 2 && tile18.playerTile == 2)
                {
                    if (p1Loc != 15)
                    {
                        tile15.playerTile = 2;

                        t15status = tile15.currentStatus;
                        tile15.tileStatus(t15status, true);
                        tile15.revert = true;
                    }

                }
                else if (tile17.playerTile == 2 && tile18.playerTile == 2)
                {
                    if (p1Loc != 16)
                    {
                        tile16.playerTile = 2;
                        t16status = tile16.currentStatus;
                        tile16.tileStatus(t16status, true);
                        tile16.revert = true;
                    }

                }
                else if (tile18.playerTile == 2)
                {
                    if (p1Loc != 17)
                    {
                        tile17.playerTile = 2;
                        t17status = tile17.currentStatus;
                        tile17.tileStatus(t17status, true);
                        tile17.revert = true;
                    }
                }
            }

            AdvanceReset();

            PAdvance.SetTrigger("PAdvance");
        }



        //Depending on the previous locks and the advance type, changes what the tier is.
        if (playerAdvancing.playerID == 1)
        {
            // Recomputes player 1's tier on every client that runs this RPC. It starts from -2 and
            // lets each later match overwrite the earlier one, so the deepest match wins. Column 2
            // owned gives -1, column 3 owned gives 1, and holding both the column-4 and column-5
            // tiles of any single row gives 2. For example, once a sunder reaches tile 11 with
            // tile 10 held, tier becomes 2 even if rows 1 and 3 never passed column 3. Since the
            // timer was cleared above, a result of 1 or 2 starts a fresh 25-second window in
            // Update.
            tier = -2;
            if (tile2.playerTile == 1 && tile8.playerTile == 1 && tile14.playerTile == 1)
            {
                tier = -1; //reclaimed
            }
		    if (tile3.playerTile == 1 && tile9.playerTile == 1 && tile15.playerTile == 1)
            {
                tier = 1; //Two rows
            }
		    if (tile4.playerTile == 1 && tile5.playerTile == 1)
            {
                tier = 2; //Three rows
            }
		    if (tile10.playerTile == 1 && tile11.playerTile == 1)
            {
                tier = 2; //Three rows
            }
		    if (tile16.playerTile == 1 && tile17.playerTile == 1)
            {
                tier = 2; //Three rows
            }
        }
        else if (playerAdvancing.playerID == 2)
	    {
	        // Player 2 uses the same overwrite order: -2 first, then -1 when column 5 is player
	        // 2's, then 1 when column 4 is.
	        tier = -2;      //Nothing has been changed
	        if (tile5.playerTile == 2 && tile11.playerTile == 2 && tile17.playerTile == 2)
            {
                tier = -1; //reclaimed
            }
            if (tile4.playerTile == 2 && tile10.playerTile == 2 && tile16.playerTile == 2)
            {
                tier = 1; //Two rows
            }
            if (tile3.playerTile == 2 && tile2.playerTile == 2)
            {
                tier = 2; //Three rows
            }
            if (tile15.playerTile == 2 && tile14.playerTile == 2)
            {
                tier = 2; //Three rows
            }
            if (tile9.playerTile == 2 && tile8.playerTile == 2)
            {
                tier = 2; //Three rows
            }
        }
	    else
	    {
	        Debug.Log("No player found");
        }
	}

    /// <summary>
    /// Server half of the column-4 revert sent from Update. It repeats the client's tile changes on
    /// the server's copy, then relays them with RpcP1ResetT1, so every client ends with column 4 as
    /// player 2's. The writes are fixed values, so on a host, where the Command and the RPC both
    /// run on one machine, the second pass leaves the same ownership.
    /// </summary>
    [Command]
    public void CmdP1ResetT1()
    {
        tile4.playerTile = 2;
        tile10.playerTile = 2;
        tile16.playerTile = 2;

        t4status = tile4.currentStatus;
        t10status = tile10.currentStatus;
        t16status = tile16.currentStatus;

        tile4.tileStatus(t4status, false);
        tile10.tileStatus(t10status, false);
        tile16.tileStatus(t16status, false);

        advanceRecall = false;

        advanceTimer = 0;
        tier = 0;

        RpcResetColors();

        if (isServer)
        {
            RpcP1ResetT1();
        }
        
    }

    /// <summary>
    /// Server half of player 1's column-5 revert. Tiles 5, 11 and 17 go back to player 2 and tier
    /// drops to 1, then RpcP1ResetT2 repeats this on every client. The timer is left as it is.
    /// </summary>
    [Command]
    public void CmdP1ResetT2()
    {
        tile5.playerTile = 2;
        tile11.playerTile = 2;
        tile17.playerTile = 2;

        t5status = tile5.currentStatus;
        t11status = tile11.currentStatus;
        t17status = tile17.currentStatus;

        tile5.tileStatus(t5status, false);
        tile11.tileStatus(t11status, false);
        tile17.tileStatus(t17status, false);

        advanceRecall = false;
        tierComplete = false;
        tier = 1;

        RpcResetColors();

        if (isServer)
        {
            RpcP1ResetT2();
        }
    }

    /// <summary>
    /// Server half of player 2's column-3 revert. Tiles 3, 9 and 15 return to player 1 and tier
    /// drops to 0 before RpcP2ResetT1 repeats this on every client.
    /// </summary>
    [Command]
    public void CmdP2ResetT1()
    {

        tile3.playerTile = 1;
        tile9.playerTile = 1;
        tile15.playerTile = 1;

        t3status = tile3.currentStatus;
        t9status = tile9.currentStatus;
        t15status = tile15.currentStatus;

        tile3.tileStatus(t3status, false);
        tile9.tileStatus(t9status, false);
        tile15.tileStatus(t15status, false);

        advanceRecall = false;

        advanceTimer = 0;
        tier = 0;

        RpcResetColors();

        if (isServer)
        {
            RpcP2ResetT1();
        }

    }

    /// <summary>
    /// Server half of player 2's column-2 revert. Tiles 2, 8 and 14 return to player 1 and tier
    /// drops to 1, leaving column 3 pushed.
    /// </summary>
    [Command]
    public void CmdP2ResetT2()
    {
        tile2.playerTile = 1;
        tile8.playerTile = 1;
        tile14.playerTile = 1;

        t2status = tile2.currentStatus;
        t8status = tile8.currentStatus;
        t14status = tile14.currentStatus;

        tile2.tileStatus(t2status, false);
        tile8.tileStatus(t8status, false);
        tile14.tileStatus(t14status, false);

        advanceRecall = false;

        tier = 1;

        RpcResetColors();

        if (isServer)
        {
            RpcP2ResetT2();
        }
    }

    /// <summary>
    /// Client side of CmdP1ResetT1. It applies the same column-4 revert on each client, clears the
    /// timer and sets tier to 0 there, then redraws every tile.
    /// </summary>
    [ClientRpc]
    public void RpcP1ResetT1()
    {
        tile4.playerTile = 2;
        tile10.playerTile = 2;
        tile16.playerTile = 2;

        t4status = tile4.currentStatus;
        t10status = tile10.currentStatus;
        t16status = tile16.currentStatus;

        tile4.tileStatus(t4status, false);
        tile10.tileStatus(t10status, false);
        tile16.tileStatus(t16status, false);

        advanceRecall = false;

        advanceTimer = 0;
        tier = 0;

        RpcResetColors();
    }

    /// <summary>
    /// Client side of CmdP1ResetT2. Column 5 returns to player 2 and tier becomes 1 on each client,
    /// while column 4 keeps its owner.
    /// </summary>
    [ClientRpc]
    public void RpcP1ResetT2()
    {
        tile5.playerTile = 2;
        tile11.playerTile = 2;
        tile17.playerTile = 2;

        t5status = tile5.currentStatus;
        t11status = tile11.currentStatus;
        t17status = tile17.currentStatus;

        tile5.tileStatus(t5status, false);
        tile11.tileStatus(t11status, false);
        tile17.tileStatus(t17status, false);

        advanceRecall = false;
        tierComplete = false;
        tier = 1;

        RpcResetColors();
    }

    /// <summary>
    /// Client side of CmdP2ResetT1. Column 3 returns to player 1 and tier becomes 0 on each client.
    /// </summary>
    [ClientRpc]
    public void RpcP2ResetT1()
    {

        tile3.playerTile = 1;
        tile9.playerTile = 1;
        tile15.playerTile = 1;

        t3status = tile3.currentStatus;
        t9status = tile9.currentStatus;
        t15status = tile15.currentStatus;

        tile3.tileStatus(t3status, false);
        tile9.tileStatus(t9status, false);
        tile15.tileStatus(t15status, false);

        advanceRecall = false;

        advanceTimer = 0;
        tier = 0;

        RpcResetColors();
    }

    /// <summary>
    /// Client side of CmdP2ResetT2. Column 2 returns to player 1 and tier becomes 1 on each client,
    /// while column 3 keeps its owner.
    /// </summary>
    [ClientRpc]
    public void RpcP2ResetT2()
    {
        tile2.playerTile = 1;
        tile8.playerTile = 1;
        tile14.playerTile = 1;

        t2status = tile2.currentStatus;
        t8status = tile8.currentStatus;
        t14status = tile14.currentStatus;

        tile2.tileStatus(t2status, false);
        tile8.tileStatus(t8status, false);
        tile14.tileStatus(t14status, false);

        advanceRecall = false;

        tier = 1;

        RpcResetColors();
    }

    /// <summary>
    /// This method runs a color check on each tile so that everything is reset and correct.
    /// </summary>
    [ClientRpc]
    public void RpcResetColors()
    {
        // ColorCheck runs on all eighteen tiles, not only the ones just changed, so any caller can
        // use it after any mix of claims, swaps and reverts. This includes tiles 1, 6, 7, 12, 13
        // and 18, which nothing in this component changes owner.
        tile1.ColorCheck();
        tile2.ColorCheck();
        tile3.ColorCheck();
        tile4.ColorCheck();
        tile5.ColorCheck();
        tile6.ColorCheck();
        tile7.ColorCheck();
        tile8.ColorCheck();
        tile9.ColorCheck();
        tile10.ColorCheck();
        tile11.ColorCheck();
        tile12.ColorCheck();
        tile13.ColorCheck();
        tile14.ColorCheck();
        tile15.ColorCheck();
        tile16.ColorCheck();
        tile17.ColorCheck();
        tile18.ColorCheck();
    }
}
