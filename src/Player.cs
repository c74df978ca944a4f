/*
 * A player on the battle grid. AssignPlayerID names the object "Player1" or "Player2" (player 2 faces
 * -x). Movement walks the 3x6 grid of tiles "Tile 1".."Tile 18" (row r = (N-1)/6, column c = (N-1)%6+1),
 * only onto tiles the player owns and can stand on. Health, EX meter, status, name and next card are
 * SyncVars written on the server through the Network setters below.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The five SyncVar fields below use dirty bits 1, 2, 4, 8 and 16 in declaration order.
/// </summary>
public class Player : NetworkBehaviour
{
    //0 until AssignPlayerID, then 1 or 2
    public int playerID;

    //"Tile N" the player stands on, and N
    public string playerPosition;
    public int panelNum;

    //Tile 1..18 at index N-1
    public Transform[] transforms;

    [SyncVar]
    public int pHP = 1000;

    [SyncVar]
    public int EXDamage;

    [SyncVar]
    public string playerStatus = "Normal";

    [SyncVar]
    public string playerName;

    [SyncVar]
    public int nextCard;

    public bool moveEnabled;
    public bool canAttack = true;
    public float attackCooldown;
    public bool canBeCountered;
    public bool canAdvance;
    public string taunt;

    //Mods
    public bool energyEfficiency;
    public bool regenerator;
    public bool superArmor;
    public bool technician;

    public Animator statusFX;
    public BoxCollider2D playerHitBox;

    public bool isDead;
    public bool deathCounter = true;
    public bool reset;
    public bool isHit;

    public string moveDirection;
    public bool moveMash;

    TurnBar turnBar;
    //Seconds left of a timed status, and of the regenerator's second
    float statusTime;
    float regenTime;
    string lastStatus = "Normal";

    private static int kCmdCmdEXMeter = 2001;
    private static int kCmdCmdPlayerName = 2002;
    private static int kCmdCmdNextCard = 2003;
    private static int kRpcRpcDamageAnimate = 2004;

    void Start()
    {
        // Each slot is filled by a scene lookup by name, so a missing tile leaves its slot null;
        // MoveTo checks for that before reading a position.
        transforms = new Transform[18];
        for (int i = 0; i < 18; i++)
        {
            GameObject tile = GameObject.Find("Tile " + (i + 1));
            if (tile != null)
            {
                transforms[i] = tile.transform;
            }
        }

        // Update reads turnBar.gamePaused every frame, so a "Turn Bar" object with a TurnBar
        // component must exist when the player starts.
        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();

        // The server seeds health and status through the setters so that clients receive them as
        // synced values.
        if (isServer)
        {
            NetworkpHP = 1000;
            NetworkplayerStatus = "Normal";
        }

        // Only the owning client sends its saved name to the server; the taunt stays a plain local
        // field.
        if (isLocalPlayer && Data.data != null)
        {
            taunt = Data.data.currentTaunt;
            CallCmdPlayerName(Data.data.playerName);
        }
    }

    void Update()
    {
        // Update is the only place in this class that changes attackCooldown, and it only ever
        // adds to it.
        attackCooldown += Time.deltaTime;

        // While reset is set, timers and hit state are cleared and DeathCheck is skipped, so a
        // refilled player cannot be counted dead again; the flag clears itself once pHP is above
        // 0.
        if (reset)
        {
            statusTime = 0;
            regenTime = 0;
            isHit = false;
            moveMash = false;
            canAttack = true;
            if (pHP > 0)
            {
                reset = false;
            }
        }
        else
        {
            DeathCheck();
        }
        // A hit sets isHit and turns movement off; isHit is dropped on the first frame that
        // movement is back on.
        if (isHit && moveEnabled)
        {
            isHit = false;
        }

        //Stun holds the player still, even past a hit's moveReset; leaving it frees them
        if (playerStatus != lastStatus || playerStatus == "Stun")
        {
            // Stun is applied again every frame, so it overrides anything that turns movement on
            // while the player is stunned.
            if (playerStatus == "Stun")
            {
                moveEnabled = false;
                canAttack = false;
            }
            else if (lastStatus == "Stun" && !isDead)
            {
                moveEnabled = true;
                canAttack = true;
            }
            lastStatus = playerStatus;
        }

        // Status and regeneration timers run only on the server, and they stop while the player is
        // dead or the game is paused.
        if (isServer && !isDead && !turnBar.gamePaused)
        {
            Timers();
        }

        // Everything below this point, including advance checks and input, runs only on the owning
        // client.
        if (!isLocalPlayer)
        {
            return;
        }

        CheckAdvance();

        //The tutorial keeps the meter full for its EX card (message 10: use Lightning Crash)
        if (EXDamage < 300 && Data.data.gamemode == "Tutorial")
        {
            CallCmdEXMeter(300);
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Move("up", "up");
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Move("down", "down");
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // Player 2 is turned 180 degrees, so for them the left arrow points forward. The left
            // and right keys pass "null", so no animation trigger fires for them.
            Move(playerID == 1 ? "back" : "fwd", "null");
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            Move(playerID == 1 ? "fwd" : "back", "null");
        }
    }

    void Move(string dir, string anim)
    {
        // MoveAnimate reads moveDirection again, so it has to be set before MoveCheck and
        // MoveAnimate run.
        moveDirection = dir;
        if (MoveCheck(dir))
        {
            MoveAnimate(anim);
        }
        // Setting moveMash makes MoveCheck refuse any further step until ResetMoveMash runs 0.2
        // seconds later, which limits the player to one step per 0.2 seconds.
        Invoke("ResetMoveMash", 0.2f);
        moveMash = true;
    }

    //Server: the timed status runs out in unpaused seconds, Burn takes 5 HP a second, Regenerator heals 5 HP a second
    void Timers()
    {
        if (statusTime > 0)
        {
            float before = statusTime;
            statusTime -= Time.deltaTime;
            // Burn deals damage each time the whole-second part of the timer drops. With 10
            // seconds, the first frame goes from 10 to 9.x and ticks; crossings then continue down
            // to 1.x→0.x, which gives 10 ticks for 50 HP. Going from 0.x to a small negative value
            // truncates to 0 on both sides, so it does not tick.
            if (playerStatus == "Burn" && (int)before != (int)statusTime)
            {
                Damage(5, 0);
            }
            if (statusTime <= 0)
            {
                // When a timed status ends, the player returns to EX if the meter is full, and to
                // Normal otherwise.
                Status(EXDamage >= 300 ? "EX" : "Normal");
            }
        }
        if (regenerator)
        {
            regenTime += Time.deltaTime;
            if (regenTime >= 1)
            {
                regenTime -= 1;
                // A negative amount heals. The hit type of -1 means no animation plays, and Damage
                // skips the heal while the player is Burning.
                Damage(-5, -1);
            }
        }
    }

    void DeathCheck()
    {
        // This only marks the player as dead and disables them. Getting HP back clears isDead, but
        // movement and the hitbox are not turned back on here.
        if (pHP <= 0 && !isDead)
        {
            isDead = true;
            moveEnabled = false;
            canAttack = false;
            playerHitBox.enabled = false;
            GetComponent<Animator>().SetTrigger("death");
        }
        else if (pHP > 0 && isDead)
        {
            isDead = false;
        }

        //The server counts the opponent's win once
        if (isServer && isDead && deathCounter)
        {
            deathCounter = false;
            VS vs = GameObject.Find("VS").GetComponent<VS>();
            // The death of player 1 gives the win to player 2, and the reverse. VS reads the total
            // number of wins to end the round.
            if (playerID == 1)
            {
                vs.Networkp2Wins = vs.p2Wins + 1;
            }
            else
            {
                vs.Networkp1Wins = vs.p1Wins + 1;
            }
            // SetSyncVar writes the field by ref, so p1Wins and p2Wins already hold the new counts
            // at this point.
            if (vs.p1Wins >= 2 || vs.p2Wins >= 2)
            {
                vs.Networkwinner = true;
            }
        }
    }

    //Sunder reaches the tile past this player's run of own tiles from their edge, within columns 2-5
    void CheckAdvance()
    {
        int n = CurrentTile();
        canAdvance = false;
        if (n < 1 || n > 18)
        {
            return;
        }
        // This is the tile number just before the current row, so row + c is the tile in column c.
        // For example, tile 9 gives 6, and column 4 then gives tile 10.
        int row = (n - 1) / 6 * 6;
        int first = playerID == 2 ? 6 : 1;
        int step = playerID == 2 ? -1 : 1;
        int c = first;
        // The scan starts at this player's home edge (column 1 for player 1, column 6 for player
        // 2) and moves on while the tiles belong to the player. With player 1 owning columns 1–3,
        // the scan stops at c = 4.
        while (c >= 1 && c <= 6 && GameObject.Find("Tile " + (row + c)).GetComponent<Tile>().playerTile == playerID)
        {
            c += step;
        }
        Player opponent = Opponent();
        // Advancing needs at least one owned tile in the row, a stopping column between 2 and 5,
        // and no opponent standing on that tile.
        canAdvance = c != first && c >= 2 && c <= 5 && (opponent == null || opponent.playerPosition != "Tile " + (row + c));
    }

    Player Opponent()
    {
        // The opponent is found by the object name that AssignPlayerID gave it. This returns null
        // until that object exists, as in a bot match that has no Player2.
        GameObject opponent = GameObject.Find("Player" + (playerID == 1 ? 2 : 1));
        return opponent == null ? null : opponent.GetComponent<Player>();
    }

    public void ResetMoveMash()
    {
        moveMash = false;
    }

    //Reached by SendMessage from the spawn triggers
    public void AssignPlayerID(int id)
    {
        playerID = id;
        name = "Player" + id;
        // Player 2 is turned to face -x, and TargetTile flips "fwd" to match.
        if (id == 2)
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        TileCheck(coll);
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        TileCheck(coll);
    }

    void TileCheck(Collider2D coll)
    {
        Tile tile = coll.GetComponent<Tile>();
        // The player's position has to be inside the collider, so when two tiles overlap the
        // player, the tile under the pivot wins.
        if (tile != null && coll.OverlapPoint(transform.position))
        {
            playerPosition = coll.name;
            panelNum = tile.tileID;
        }
    }

    //Tile number in that direction from tile n, 0 when off the board
    int TargetTile(int n, string dir)
    {
        if (n < 1 || n > 18)
        {
            return 0;
        }
        // Example: tile 8 gives r = 1 and c = 2. "up" goes to 2 and "down" goes to 14. For player
        // 1, "fwd" gives c = 3, which is tile 9; for player 2 it gives c = 1, which is tile 7.
        int r = (n - 1) / 6;
        int c = (n - 1) % 6 + 1;
        int fwd = playerID == 2 ? -1 : 1;
        switch (dir)
        {
            case "up":
                return r > 0 ? n - 6 : 0;
            case "down":
                return r < 2 ? n + 6 : 0;
            case "fwd":
                c += fwd;
                break;
            case "back":
                c -= fwd;
                break;
            default:
                return 0;
        }
        // Moving sideways past either edge returns 0. For example, player 1 moving "fwd" from tile
        // 6 would reach c = 7.
        if (c < 1 || c > 6)
        {
            return 0;
        }
        return r * 6 + c;
    }

    //True when tile n exists, is moveable, is this player's and has no opponent on it
    bool Standable(int n)
    {
        if (n < 1 || n > 18)
        {
            return false;
        }
        GameObject tileObject = GameObject.Find("Tile " + n);
        if (tileObject == null)
        {
            return false;
        }
        Tile tile = tileObject.GetComponent<Tile>();
        // A tile counts only if its owner matches this player. Tiles are compared by owner, not by
        // side of the board.
        if (tile == null || !tile.moveable || tile.playerTile != playerID)
        {
            return false;
        }
        Player opponent = Opponent();
        return opponent == null || opponent.playerPosition != "Tile " + n;
    }

    int CurrentTile()
    {
        // The tile name, after its five-character "Tile " prefix, is preferred. panelNum is the
        // fallback when the name does not parse.
        if (playerPosition != null && playerPosition.StartsWith("Tile "))
        {
            int n;
            if (int.TryParse(playerPosition.Substring(5), out n))
            {
                return n;
            }
        }
        return panelNum;
    }

    public bool MoveCheck(string dir)
    {
        if (!moveEnabled || moveMash || isDead || playerStatus == "Stun" || turnBar.gamePaused)
        {
            return false;
        }
        // A target of 0 means off the board, and Standable rejects it, so both checks in MoveCheck
        // work together.
        return Standable(TargetTile(CurrentTile(), dir));
    }

    public void MoveAnimate(string anim)
    {
        // The target is worked out again from the current tile. This matches what MoveCheck
        // approved only if nothing moved the player in between.
        int target = TargetTile(CurrentTile(), moveDirection);
        if (target != 0)
        {
            MoveTo(target);
        }
        if (anim != "null")
        {
            GetComponent<Animator>().SetTrigger(anim);
        }
    }

    void MoveTo(int n)
    {
        if (transforms != null && transforms.Length >= n && transforms[n - 1] != null)
        {
            Vector3 tilePosition = transforms[n - 1].position;
            // The tile's z value is dropped, so the player ends up at z = 0.
            transform.position = new Vector2(tilePosition.x, tilePosition.y);
        }
        // The tile is recorded at once, so the next move works from it even before a tile trigger
        // fires.
        playerPosition = "Tile " + n;
        panelNum = n;
    }

    //n > 0 pushes n columns back, n < 0 pulls forward
    public void KnockBack(int n)
    {
        //The owner moves itself; a bot's owner is the server
        if (!hasAuthority || isDead || n == 0)
        {
            return;
        }
        int tile = CurrentTile();
        if (n > 0)
        {
            int target = tile;
            // The player is pushed back up to n columns and stops at the board edge. Example:
            // player 1 on tile 9 with n = 2 goes to 8, then 7, then stops at column 1.
            for (int i = 0; i < n && TargetTile(target, "back") != 0; i++)
            {
                target = TargetTile(target, "back");
            }
            // If the landing tile cannot be stood on, the push keeps going backward to the first
            // standable tile, or to the edge. The move happens only if it ends on a standable
            // tile.
            while (!Standable(target) && TargetTile(target, "back") != 0)
            {
                target = TargetTile(target, "back");
            }
            if (target != tile && Standable(target))
            {
                MoveTo(target);
            }
        }
        else
        {
            int target = tile;
            // A pull moves forward one column at a time and stops before the first tile that
            // cannot be stood on. It never skips over a blocked tile.
            for (int i = 0; i < -n && Standable(TargetTile(target, "fwd")); i++)
            {
                target = TargetTile(target, "fwd");
            }
            if (target != tile)
            {
                MoveTo(target);
            }
        }
    }

    public void Damage(int amount, int hitType)
    {
        // Only the server changes health and the meter; calls made on clients do nothing.
        if (!isServer)
        {
            return;
        }
        if (amount > 0)
        {
            NetworkpHP = pHP - amount < 0 ? 0 : pHP - amount;
            // Damage taken also fills the meter. For example, a meter of 280 hit for 50 goes to
            // 330 here, and CmdEXMeter(0) below caps it at 300.
            NetworkEXDamage = EXDamage + amount;
            // Hit types 0 and -1, used by Burn and Regenerator, never animate. Super Armor blocks
            // the light flinch only while the player is already unable to move.
            if (hitType >= 1 && !(superArmor && hitType == 1 && !moveEnabled))
            {
                CallRpcDamageAnimate(hitType);
            }
        }
        else if (amount < 0 && playerStatus != "Burn")
        {
            // Healing stops at 1000 HP. For example, 998 HP healed by 5 gains only 2, and the
            // meter loses the same 2, but not below 0.
            int heal = pHP - amount > 1000 ? 1000 - pHP : -amount;
            NetworkpHP = pHP + heal;
            NetworkEXDamage = EXDamage - heal < 0 ? 0 : EXDamage - heal;
        }
        // This is called directly on the server, so it clamps the meter and switches between
        // Normal and EX after every change.
        CmdEXMeter(0);
    }

    [ClientRpc]
    public void RpcDamageAnimate(int t)
    {
        Animator animator = GetComponent<Animator>();
        // Types 1 and 2 stop the player from moving or attacking until something else turns
        // movement back on. Type 3 returns the player to idle.
        if (t == 1 || t == 2)
        {
            isHit = true;
            moveEnabled = false;
            canAttack = false;
            if (animator != null)
            {
                animator.SetTrigger(t == 1 ? "hit" : "heavy");
            }
        }
        if (t == 3)
        {
            isHit = false;
            if (animator != null)
            {
                animator.SetTrigger("idle");
            }
        }
    }

    [Command]
    public void CmdEXMeter(int d)
    {
        if (!isServer)
        {
            return;
        }
        int meter = EXDamage + d;
        // The meter is held between 0 and 300. For example, 300 with d = -100 gives 200, and an EX
        // status then goes back to Normal.
        NetworkEXDamage = meter < 0 ? 0 : meter > 300 ? 300 : meter;
        // The switch applies only between Normal and EX, so a change to the meter does not replace
        // Stun, Iced or Burn.
        if (EXDamage >= 300 && playerStatus == "Normal")
        {
            Status("EX");
        }
        else if (EXDamage < 300 && playerStatus == "EX")
        {
            Status("Normal");
        }
    }

    public void Status(string s)
    {
        if (!isServer)
        {
            return;
        }
        NetworkplayerStatus = s;
        // Stun lasts 2 seconds, Iced 4 and Burn 10. Any other status sets 0 and never times out in
        // Timers.
        statusTime = s == "Stun" ? 2 : s == "Iced" ? 4 : s == "Burn" ? 10 : 0;
        Status status = FindObjectOfType<Status>();
        if (status != null)
        {
            status.RpcStatusUpdate(s, playerID);
        }
    }

    public void Mod(int id, int arg)
    {
        // IDs 1–4 each turn on one flag and -2 clears all four; any other ID does nothing.
        switch (id)
        {
            case 1:
                energyEfficiency = true;
                break;
            case 2:
                regenerator = true;
                break;
            case 3:
                superArmor = true;
                break;
            case 4:
                technician = true;
                break;
            case -2:
                energyEfficiency = false;
                regenerator = false;
                superArmor = false;
                technician = false;
                break;
        }
    }

    public void FocusSelf()
    {
        if (isLocalPlayer && !GetComponent<FocusTime>().isFocused)
        {
            GetComponent<FocusTime>().FocusSelf();
        }
    }

    public void ResetFocus()
    {
        FocusTime focusTime = GetComponent<FocusTime>();
        if (Chronos.Timekeeper.instance != null)
        {
            // Only this player's clock is restored, so the opponent's focus time is not affected.
            Chronos.Timekeeper.instance.Clock("Player" + playerID).localTimeScale = 1;
        }
        if (playerID == 1)
        {
            focusTime.p1Focused = false;
        }
        if (playerID == 2)
        {
            focusTime.p2Focused = false;
        }
        focusTime.isFocused = false;
        focusTime.focusDuration = 0;
        // The server also tells every client to reset focus for this player ID.
        if (isServer)
        {
            focusTime.RpcResetFocus(playerID);
        }
    }

    public void NextCard(int card)
    {
        // Only the owning client can send a command for its next card.
        if (isLocalPlayer)
        {
            CallCmdNextCard(card);
        }
    }

    [Command]
    public void CmdNextCard(int card)
    {
        NetworknextCard = card;
    }

    [Command]
    public void CmdPlayerName(string n)
    {
        NetworkplayerName = n;
    }

    public void ForceAttack()
    {
        if (isLocalPlayer)
        {
            GetComponent<AttackList>().InitCardAttack();
        }
    }

    public int NetworkpHP
    {
        get
        {
            return pHP;
        }
        [param: In]
        set
        {
            // SetSyncVar stores the value and marks dirty bit 1, so the new HP is sent to clients.
            SetSyncVar(value, ref pHP, 1);
        }
    }

    public int NetworkEXDamage
    {
        get
        {
            return EXDamage;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref EXDamage, 2);
        }
    }

    public string NetworkplayerStatus
    {
        get
        {
            return playerStatus;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref playerStatus, 4);
        }
    }

    public string NetworkplayerName
    {
        get
        {
            return playerName;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref playerName, 8);
        }
    }

    public int NetworknextCard
    {
        get
        {
            return nextCard;
        }
        [param: In]
        set
        {
            SetSyncVar(value, ref nextCard, 16);
        }
    }

    public void CallCmdEXMeter(int d)
    {
        // On the server, the command runs directly with no message. Clients write the object's
        // netId and the argument, then send them on channel 0.
        if (isServer)
        {
            CmdEXMeter(d);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)kCmdCmdEXMeter);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)d);
        SendCommandInternal(networkWriter, 0, "CmdEXMeter");
    }

    public void CallCmdPlayerName(string n)
    {
        if (isServer)
        {
            CmdPlayerName(n);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)kCmdCmdPlayerName);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(n);
        SendCommandInternal(networkWriter, 0, "CmdPlayerName");
    }

    public void CallCmdNextCard(int card)
    {
        if (isServer)
        {
            CmdNextCard(card);
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)kCmdCmdNextCard);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)card);
        SendCommandInternal(networkWriter, 0, "CmdNextCard");
    }

    public void CallRpcDamageAnimate(int t)
    {
        // RPCs can only be sent while a server is active; otherwise this logs an error and does
        // nothing.
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcDamageAnimate called on client.");
            return;
        }
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)2);
        networkWriter.WritePackedUInt32((uint)kRpcRpcDamageAnimate);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.WritePackedUInt32((uint)t);
        SendRPCInternal(networkWriter, 0, "RpcDamageAnimate");
    }
}
