/*
 * Keeps the round state for two networked players. Start caches the eighteen Tile components, the
 * turn bar and the Draw component by scene name. Update keeps looking up the VS animator and both
 * player objects until they appear, then each frame turns each player's playerPosition tile name
 * into a number from 1 to 18. It stores that number through the Network property setters, which
 * mark dirty bits so OnSerialize and OnDeserialize send only the SyncVars that changed. BoardReset
 * needs Start to have run and both players to have been found, and restores tiles, players, turn
 * bar and deck for a new round.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

/// <summary>
/// The five SyncVar fields below use dirty bits 1, 2, 4, 8 and 16 in declaration order. The Network
/// setters, OnSerialize and OnDeserialize must all agree on that numbering.
/// </summary>
public class StateManager : NetworkBehaviour
{
    //Instance for tiles in the game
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

    //Player Objects
    public GameObject player1;
    public GameObject player2;

    //Player Instances
    public Player p1;
    /// <summary>
    /// p1 and p2 are the Player components of player1 and player2. Update fills them in, and they
    /// stay null until objects named Player1 and Player2 exist in the scene.
    /// </summary>
    public Player p2;

    //Output from Player 1;
    [SyncVar]
    public int p1Output;

    //Output from Player 2;
    [SyncVar]
    public int p2Output;

    //Check if Player is created
    [SyncVar]
    public bool player1created;

    [SyncVar]
    public bool player2created;

    //round number
    [SyncVar]
    public int roundNumber;

    //VS object
    public GameObject versusGO;
    /// <summary>
    /// Both stay null until a scene object named VS exists; Update then caches it and stops
    /// searching.
    /// </summary>
    public Animator vsAnimator;

    //Game objects
    public TurnBar turnBar;
    /// <summary>
    /// Found by the scene name Disk Drive in Start; BoardReset calls its DeckReset.
    /// </summary>
    public Draw draw;

    // Start is called before the first frame update
    void Start()
    {
        //Assure these tiles are in the scene and grab their serialized script
        tile1 = GameObject.Find("Tile 1").GetComponent<Tile>();
        // GameObject.Find needs an exact, case-sensitive name match. If a named object is absent,
        // Find returns null and the chained GetComponent throws, so Start stops there and none of
        // the later lookups run.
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

        //Turnbar script is serialized
        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();

        //Serialize the Draw script
        //Draw Script
        draw = GameObject.Find("Disk Drive").GetComponent<Draw>();
    }

    /// <summary>
    /// Lookups repeat every frame until they succeed, so objects that appear after Start are still
    /// picked up; each search stops once its field is set.
    /// </summary>
    void Update()
    {
        //Grab the versus object if it exists
        if (versusGO == null)
        {
            if (GameObject.Find("VS") != null)
            {
                versusGO = GameObject.Find("VS");
                vsAnimator = versusGO.GetComponent<Animator>();
            }
        }

        //Check Player1 and Player2 object. Create an instance of the Player script from each
        if (player1 == null || player2 == null)
        {
            // While either player is missing, both names are looked up again; a player already
            // found is just reassigned the same object.
            if (GameObject.Find("Player1") != null)
            {
                player1 = GameObject.Find("Player1");
                p1 = player1.GetComponent<Player>();
            }
            if (GameObject.Find("Player2") != null)
            {
                player2 = GameObject.Find("Player2");
                p2 = player2.GetComponent<Player>();

            }
        }

        //Player1's output
        if (player1 != null)
        {
            // The tile name is re-read every frame, and a name outside Tile 1 to Tile 18 stores 0.
            // Writing through Networkp1Output instead of p1Output goes through SetSyncVar with
            // dirty bit 1, so the value is included in the next OnSerialize; a direct field write
            // would skip the dirty bit.
            Networkp1Output = StringCompressor(p1.playerPosition);
        }

        if (player2 != null)
        {
            Networkp2Output = StringCompressor(p2.playerPosition);
        }
    }

    //Board Reset
    public void BoardReset()
    {

        //Tile 1 is normal for both players
        tile1.playerTile = 1;
        // Owners alternate in blocks of three: tiles 1-3, 7-9 and 13-15 get playerTile 1, and
        // tiles 4-6, 10-12 and 16-18 get playerTile 2. playerTile must be set before tileStatus,
        // because tileStatus picks its animator trigger from it and needs the Tile's own Start to
        // have run.
        tile1.tileStatus(1, false);

        //Tile 2 is normal for both players
        tile2.playerTile = 1;
        tile2.tileStatus(1, false);

        //Tile 3 is normal for both players
        tile3.playerTile = 1;
        tile3.tileStatus(1, false);

        //Tile 4 is normal for both players
        tile4.playerTile = 2;
        tile4.tileStatus(1, false);

        //Tile 5 is normal for both players
        tile5.playerTile = 2;
        tile5.tileStatus(1, false);

        //Tile 6 is normal for both players
        tile6.playerTile = 2;
        tile6.tileStatus(1, false);

        //Tile 7 is normal for both players
        tile7.playerTile = 1;
        tile7.tileStatus(1, false);

        //Tile 8 is normal for both players
        tile8.playerTile = 1;
        tile8.tileStatus(1, false);

        //Tile 9 is normal for both players
        tile9.playerTile = 1;
        tile9.tileStatus(1, false);

        //Tile 10 is normal for both players
        tile10.playerTile = 2;
        tile10.tileStatus(1, false);

        //Tile 11 is normal for both players
        tile11.playerTile = 2;
        tile11.tileStatus(1, false);

        //Tile 12 is normal for both players
        tile12.playerTile = 2;
        tile12.tileStatus(1, false);

        //Tile 13 is normal for both players
        tile13.playerTile = 1;
        tile13.tileStatus(1, false);

        //Tile 14 is normal for both players
        tile14.playerTile = 1;
        tile14.tileStatus(1, false);

        //Tile 15 is normal for both players
        tile15.playerTile = 1;
        tile15.tileStatus(1, false);

        //Tile 16 is normal for both players
        tile16.playerTile = 2;
        tile16.tileStatus(1, false);

        //Tile 17 is normal for both players
        tile17.playerTile = 2;
        tile17.tileStatus(1, false);

        //Tile 18 is normal for both players
        tile18.playerTile = 2;
        tile18.tileStatus(1, false);

        //Player 1 resets the variables it changed during the game
        player1.GetComponent<Player>().transform.position = new Vector2(-78, -23);
        p1.NetworkpHP = 1000;
        p1.playerHitBox.enabled = true;
        p1.moveEnabled = false;
        p1.isDead = false;
        p1.reset = true;
        p1.deathCounter = true;
        p1.isHit = false;
        p1.CallRpcDamageAnimate(3);

        //Tell ExFrame to stop damaging with multi-hits
        p1.NetworkEXDamage = 0;
        p1.Damage(0, 0);

        //Resets a card that enables a remote play for Player 1
        p1.gameObject.GetComponent<AttackList>().NetworkautoBuff = 1;
        p1.gameObject.GetComponent<AttackList>().autoAttack = -1;
        p1.Status("Normal");
        p1.Mod(-2, 0);
        p1.ResetFocus();
        //Player 2 resets the variables it changed during the game
        player2.GetComponent<Player>().transform.position = new Vector2(78, -22);
        p2.NetworkpHP = 1000;
        p2.playerHitBox.enabled = true;
        p2.moveEnabled = false;
        p2.isDead = false;
        p2.reset = true;
        p2.deathCounter = true;
        p2.isHit = false;
        p2.CallRpcDamageAnimate(3);

        //Tell ExFrame to stop damaging with multi-hits
        p2.NetworkEXDamage = 0;
        p2.Damage(0, 0);
        //Resets a card that enables a remote play for Player 2
        p2.gameObject.GetComponent<AttackList>().NetworkautoBuff = 1;
        p2.gameObject.GetComponent<AttackList>().autoAttack = -1;
        p2.Status("Normal");
        p2.Mod(-2, 0);
        p2.ResetFocus();

        //Attack List resets their attack lists
        GameObject.Find("P1AttackText").GetComponent<Text>().text = string.Empty;
        GameObject.Find("P2AttackText").GetComponent<Text>().text = string.Empty;


        //TurnBar is reset
        turnBar.NetworkturnTimer = 0;
        turnBar.turnNumber.text = "1";
        turnBar.turnNumber.color = Color.white;
        turnBar.NetworkturnNumberInt = 0;
        turnBar.NetworktimeConverted = 0;
        turnBar.NetworkdriveEnabled = true;
        turnBar.NetworkdriveCount = 1;
        turnBar.turnTimeLimit.SetValueF(0);
        turnBar.ResetCollect();
        //Draw is reset
        draw.DeckReset();

        //All game objects with the tag "Object" is destroyed
        GameObject[] AttackObj = GameObject.FindGameObjectsWithTag("Object");
        foreach (GameObject item in AttackObj)
        {
            Destroy(item);
        }
        //All game objects with the tag "Hitbox" is destroyed
        GameObject[] HBOj = GameObject.FindGameObjectsWithTag("Hitbox");
        foreach (GameObject item in HBOj)
        {
            Destroy(item);
        }
    }

    //Assigns each tile a number
    public int StringCompressor(string tileName)
    {
        // Compares exact strings, so a different case or spacing, null, or any number outside 1 to
        // 18 falls through to 0. For example, Tile 12 returns 12 and Tile 19 returns 0.
        if (tileName == "Tile 1")
        {
            return 1;
        }
        if (tileName == "Tile 2")
        {
            return 2;
        }
        if (tileName == "Tile 3")
        {
            return 3;
        }
        if (tileName == "Tile 4")
        {
            return 4;
        }
        if (tileName == "Tile 5")
        {
            return 5;
        }
        if (tileName == "Tile 6")
        {
            return 6;
        }
        if (tileName == "Tile 7")
        {
            return 7;
        }
        if (tileName == "Tile 8")
        {
            return 8;
        }
        if (tileName == "Tile 9")
        {
            return 9;
        }
        if (tileName == "Tile 10")
        {
            return 10;
        }
        if (tileName == "Tile 11")
        {
            return 11;
        }
        if (tileName == "Tile 12")
        {
            return 12;
        }
        if (tileName == "Tile 13")
        {
            return 13;
        }
        if (tileName == "Tile 14")
        {
            return 14;
        }
        if (tileName == "Tile 15")
        {
            return 15;
        }
        if (tileName == "Tile 16")
        {
            return 16;
        }
        if (tileName == "Tile 17")
        {
            return 17;
        }
        if (tileName == "Tile 18")
        {
            return 18;
        }
        // 0 is the only result outside 1 to 18.
        return 0;
    }

    private void UNetVersion()
    {

    }
    //Auto-generated code that allows each SyncVar to be update as variables are changed Networky.
    public int Networkp1Output
    {
        get
        {
            return p1Output;

        }
        [param: In]
        set
        {
            // SetSyncVar stores the value and marks dirty bit 1, which OnSerialize tests with &
            // 1u.
            SetSyncVar(value, ref p1Output, 1);
        }
    }

    //Auto-generated code that allows each SyncVar to be update as variables are changed Networky.
    public int Networkp2Output
    {
        get
        {
            return p2Output;
        }
        [param: In]
        set
        {
            // Dirty bit 2, matched by the & 2u test in OnSerialize and & 2 in OnDeserialize.
            SetSyncVar(value, ref p2Output, 2);
        }
    }

    //Auto-generated code that allows each SyncVar to be update as variables are changed Networky.
    public bool Networkplayer1created
    {
        get
        {
            return player1created;
        }
        [param: In]
        set
        {
            // Dirty bit 4.
            SetSyncVar(value, ref player1created, 4);
        }
    }

    //Auto-generated code that allows each SyncVar to be update as variables are changed Networky.
    public bool Networkplayer2created
    {
        get
        {
            return player2created;
        }
        [param: In]
        set
        {
            // Dirty bit 8.
            SetSyncVar(value, ref player2created, 8);
        }
    }

    //Auto-generated code that allows each SyncVar to be update as variables are changed Networky.
    public int NetworkroundNumber
    {
        get
        {
            return roundNumber;
        }
        [param: In]
        set
        {
            // Dirty bit 16.
            SetSyncVar(value, ref roundNumber, 16);
        }
    }

    //All SyncVars are updated when chanegd
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        //All SyncVars are updated when chanegd
        if (forceAll)
        {
            // A full send writes all five values in declaration order with no mask, and
            // OnDeserialize's initialState branch reads them back in exactly this order.
            // Reordering one side without the other corrupts every field after the first mismatch.
            // Ints go through uint and back, so negative values come through the round trip
            // unchanged.
            writer.WritePackedUInt32((uint)p1Output);
            writer.WritePackedUInt32((uint)p2Output);
            writer.Write(player1created);
            writer.Write(player2created);
            writer.WritePackedUInt32((uint)roundNumber);
            return true;
        }
        // flag records whether the dirty mask has been written yet; the mask goes out once, just
        // before the first changed value.
        bool flag = false;
        // For example, with only p2Output and roundNumber changed the mask is 2 + 16 = 18, and the
        // stream is 18, then p2Output, then roundNumber.
        if ((base.syncVarDirtyBits & 1u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.WritePackedUInt32((uint)p1Output);
        }
        if ((base.syncVarDirtyBits & 2u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.WritePackedUInt32((uint)p2Output);
        }
        if ((base.syncVarDirtyBits & 4u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.Write(player1created);
        }
        if ((base.syncVarDirtyBits & 8u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.Write(player2created);
        }
        if ((base.syncVarDirtyBits & 16u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.WritePackedUInt32((uint)roundNumber);
        }
        // With nothing dirty, mask 0 is still written so the reader always finds a mask, and false
        // reports that nothing changed.
        if (!flag)
        {
            writer.WritePackedUInt32(base.syncVarDirtyBits);
        }
        return flag;
    }

    //All SyncVars are updated when chanegd
    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
        //All SyncVars are updated when chanegd
        if (initialState)
        {
            // Full state is read in the same order the forceAll branch writes it.
            p1Output = (int)reader.ReadPackedUInt32();
            p2Output = (int)reader.ReadPackedUInt32();
            player1created = reader.ReadBoolean();
            player2created = reader.ReadBoolean();
            roundNumber = (int)reader.ReadPackedUInt32();
            return;
        }
        // Reads the mask first, then only the fields whose bits are set, in the same bit order
        // OnSerialize uses; with mask 0 nothing more is read.
        int dirtyBits = (int)reader.ReadPackedUInt32();
        if ((dirtyBits & 1) != 0)
        {
            p1Output = (int)reader.ReadPackedUInt32();
        }
        if ((dirtyBits & 2) != 0)
        {
            p2Output = (int)reader.ReadPackedUInt32();
        }
        if ((dirtyBits & 4) != 0)
        {
            player1created = reader.ReadBoolean();
        }
        if ((dirtyBits & 8) != 0)
        {
            player2created = reader.ReadBoolean();
        }
        if ((dirtyBits & 16) != 0)
        {
            roundNumber = (int)reader.ReadPackedUInt32();
        }
    }

    public Sprite rematch0;
    public Sprite rematch1;
    public Sprite rematch2;
    public Sprite rematch3;

    public Sprite lobby0;
    public Sprite lobby1;
    public Sprite lobby2;
    public Sprite lobby3;
}
