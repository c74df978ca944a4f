/*
 * Drives one board panel. tileStatus sets the panel's movability and its owner-specific animator
 * triggers for a status code, and Update returns cracked or breaking panels to normal after
 * fifteen seconds of unpaused play. Status codes are 1 normal, 2 breaking, 3 not moveable with no
 * animation, 4 cracked and 5 focus. playerTile, 1 or 2, selects the owner and must be set before
 * tileStatus runs. The trigger callbacks highlight panels under hitboxes, knock back players
 * standing on a panel they do not own, and break a cracked panel when a player steps off it. Start
 * must have run before tileStatus, because it fills in the animator and sprite renderer.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    //Unique identifier for tiles
    public int tileID;
    //Which player's tile it is
    public int playerTile;

    //Base Animator to switch the platforms
    Animator animator;

    public Animator innerAnim;

    public HitBox hb;

    public Animator outerAnim;

    public Color highlighted;

    public Color normal;

    SpriteRenderer spriteRenderer;

    /// <summary>
    /// Holds the last hitbox collider seen in OnTriggerEnter2D or OnTriggerStay2D. Update tests it
    /// to clear the highlight once that hitbox is gone.
    /// </summary>
    Collider2D other;

    //If platform changed to highlighed
    public bool hTriggered;

    //Does the tile need a Pminus2 advance action
    public bool revert;

    /// <summary>
    /// Counts seconds of unpaused time in status 2 or 4. One counter serves both statuses, and it
    /// is set to 0 in Start, when a cracked tile breaks and when Update restores the tile.
    /// </summary>
    public float breakTimer;

    //Sprites

    //SPRITE that becomes active for player 1's tile
    public Sprite p1Tile;

    //SPRITE that becomes active for player 2's tile
    public Sprite p2Tile;

    //This tile's current status
    public int currentStatus;

    //Is this tile moveable
    public bool moveable = true;
    #region Tile startup
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        animator = GetComponent<Animator>();
        currentStatus = 1;

        // The highlight keeps full RGB and lowers alpha to 166/255, about 65% opaque.
        highlighted = new Color(1f, 1f, 1, 166f / 255f);
        normal = new Color(1, 1, 1, 1f);

        // Also returns this object's own Animator. Children are matched by exact name; if
        // InnerAnim or OuterAnim is missing, that field keeps its Inspector value, and tileStatus
        // throws if that value is null.
        Animator[] tileAnimators = gameObject.GetComponentsInChildren<Animator>();
        foreach (Animator item in tileAnimators)
        {
            if (item.gameObject.name == "InnerAnim")
            {
                innerAnim = item;

            }
            if (item.gameObject.name == "OuterAnim")
            {
                outerAnim = item;

            }
        }

        hTriggered = false;


        breakTimer = 0;



    }
    #endregion

    // Update is called once per frame
    void Update()
    {

        // !other is true both when no hitbox was recorded and when the recorded one has been
        // destroyed. So the highlight clears once the hitbox object is gone, even without an exit
        // callback.
        if (hTriggered == true && !other)
        {
            spriteRenderer.color = normal;
            hTriggered = false;
        }

        //Use a timer to restore a cracked tile into a normal tile
        if (currentStatus == 4 && FindObjectOfType<TurnBar>().gamePaused == false)
        {
            //Restore the tile after 15 seconds
            if (breakTimer >= 15)
            {
                currentStatus = 1;
                tileStatus(1, false);
                breakTimer = 0;
            }

            //else increment the timer every frame
            else
            {
                // FindObjectOfType runs every frame while the status is 2 or 4 and throws if no
                // TurnBar exists. For example, at 60 fps each frame adds about 0.0167, so about
                // 900 unpaused frames reach 15; paused frames add nothing.
                breakTimer += Time.deltaTime;
            }
        }

        //On Breaking status
        if (currentStatus == 2 && FindObjectOfType<TurnBar>().gamePaused == false)
        {
            //Restore the tile after 15 seconds
            if (breakTimer >= 15)
            {
                currentStatus = 1;
                tileStatus(1, false);
                breakTimer = 0;
            }

            //else increment the timer every frame
            else
            {
                breakTimer += Time.deltaTime;
            }
        }

    }
    //End of Update
    //Animations for tiles
    public void tileStatus(int status, bool adv)
    {



        // Runs first on every call, so an advancing trigger may fire before the status triggers
        // below.
        ColorCheck();


        //Tile is normal
        if (status == 1)
        {
            // Only playerTile 1 or 2 takes effect; any other value leaves status, movability and
            // animation unchanged.
            if (playerTile == 1)
            {
                moveable = true;

                currentStatus = 1;

                this.animator.SetTrigger("p1");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("blank");

            }
            if (playerTile == 2)
            {
                moveable = true;
                currentStatus = 1;

                this.animator.SetTrigger("p2");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("blank");

            }

        }


        //Tile is breaking
        if (status == 2)
        {
            if (playerTile == 1)
            {
                moveable = false;
                currentStatus = 2;

                this.animator.SetTrigger("p1Broken");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("blank");

            }
            if (playerTile == 2)
            {
                moveable = false;
                currentStatus = 2;

                this.animator.SetTrigger("p2Broken");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("blank");

            }

        }
        //Offense check, Player takes damage here    
        if (status == 3)
        {
            if (playerTile == 1)
            {
                // Status 3 sets only movability and currentStatus, with no triggers, so the
                // previous animation keeps playing.
                moveable = false;

                currentStatus = 3;
            }
            if (playerTile == 2)
            {
                moveable = false;
                currentStatus = 3;

            }

        }

        //Cracking the tile
        if (status == 4)
        {
            if (playerTile == 1)
            {
                moveable = true;
                currentStatus = 4;

                this.animator.SetTrigger("p1");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("cracked");

            }
            if (playerTile == 2)
            {
                moveable = true;
                currentStatus = 4;

                this.animator.SetTrigger("p2");
                outerAnim.SetTrigger("blank");
                innerAnim.SetTrigger("cracked");

            }
        }
        if (status == 5)
        {
            if (playerTile == 1)
            {
                moveable = true;
                currentStatus = 5;

                outerAnim.SetTrigger("focus1");
                innerAnim.SetTrigger("focus2");

                // Sorting order rises by row: tileID 1-6 gets 7, 7-12 gets 9 and 13 and up gets
                // 11. For example, tile 9 gets 9 and draws above tiles in the first row.
                if (tileID < 7)
                {
                    outerAnim.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 7;
                }

                if (tileID > 6 && tileID < 13)
                {
                    outerAnim.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
                }
                if (tileID > 12)
                {
                    outerAnim.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
                }

            }
            if (playerTile == 2)
            {
                // Player 2's focus status plays no animation and leaves the sorting order alone.
                moveable = true;
                currentStatus = 5;

            }
        }

        // The advancing trigger fires, then tileStatus recurses once with the same status and adv
        // false, replaying that status's triggers after it. The inner call also consumes revert,
        // so the revert block of this outer call finds it false.
        if (adv == true)
        {
            if (playerTile == 1)
            {
                playerTile = 1;

                animator.SetTrigger("p1Advancing");

                tileStatus(currentStatus, false);
            }
            if (playerTile == 2)
            {
                playerTile = 2;



                animator.SetTrigger("p2Advancing");

                tileStatus(currentStatus, false);
            }

        }


        //Pminus2 action
        if (revert == true)
        {
            // revert is a one-shot public flag, cleared by the next tileStatus call whose
            // playerTile is 1 or 2.
            if (playerTile == 1)
            {
                animator.SetTrigger("p1Revert");
                revert = false;


            }
            if (playerTile == 2)
            {
                animator.SetTrigger("p2Revert");
                revert = false;

            }

        }



    }
    /// <summary>
    /// A hitbox leaving restores the colour without clearing hTriggered; Update's check on other
    /// clears that flag later.
    /// </summary>
    private void OnTriggerExit2D(Collider2D coll)
    {

        if (coll.gameObject.tag == "Hitbox")
        {
            spriteRenderer.color = normal;




        }

        // A player leaving a tile they do not own is knocked back. Leaving a cracked tile makes it
        // breaking and plays TileBreak through the AudioManager, and leaving a focus tile calls
        // ResetFocus.
        if (coll.gameObject.tag == "Player")
        {
            Player p = coll.gameObject.GetComponent<Player>();

            if (p.playerID != playerTile)
            {
                p.KnockBack(1);


            }

            if (currentStatus == 4)
            {
                tileStatus(2, false);
                breakTimer = 0;
                FindObjectOfType<AudioManager>().Play("TileBreak");
            }
            if (currentStatus == 5)
            {
                p.ResetFocus();
            }

        }

        Debug.Log("Exit");

    }

    /// <summary>
    /// Runs on every physics step while the objects overlap, so KnockBack can repeat. A breaking
    /// tile knocks back any player, so a player on a breaking tile they do not own gets KnockBack
    /// twice in the same step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D coll)
    {

        if (coll.gameObject.tag == "Hitbox")
        {

            spriteRenderer.color = highlighted;
            hTriggered = true;
            other = coll;

            //On Breaking
            if (currentStatus == 2)
            {
                // Every Hitbox-tagged object must carry a HitBox component. A grounded one on a
                // breaking tile is deactivated at once and destroyed at the end of the frame,
                // while others pass through.
                HitBox hb = coll.gameObject.GetComponent<HitBox>();

                if (hb.grounded == true)
                {
                    hb.gameObject.SetActive(false);
                    Destroy(hb.gameObject);
                }
            }


        }

        if (coll.gameObject.tag == "Player")
        {
            Player p = coll.gameObject.GetComponent<Player>();

            if (p.playerID != playerTile)
            {
                p.KnockBack(1);


            }
            if (currentStatus == 2)
            {
                p.KnockBack(1);

            }

            if (currentStatus == 5)
            {
                // Only player 1 gets FocusSelf; player 2 on a focus tile gets nothing here.
                if (p.playerID == 1)
                {
                    p.FocusSelf();
                }

            }


        }





    }
    /// <summary>
    /// Same as OnTriggerStay2D, except that entering a breaking tile does not knock the player
    /// back.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.gameObject.tag == "Hitbox")
        {

            spriteRenderer.color = highlighted;
            hTriggered = true;
            other = coll;

            //On Breaking
            if (currentStatus == 2)
            {
                HitBox hb = coll.gameObject.GetComponent<HitBox>();

                if (hb.grounded == true)
                {
                    hb.gameObject.SetActive(false);
                    Destroy(hb.gameObject);
                }
            }


        }

        if (coll.gameObject.tag == "Player")
        {
            Player p = coll.gameObject.GetComponent<Player>();

            if (p.playerID != playerTile)
            {
                p.KnockBack(1);


            }

            if (currentStatus == 5)
            {
                if (p.playerID == 1)
                {
                    p.FocusSelf();
                }

            }


        }


    }

    /// <summary>
    /// Fires the advancing trigger when the shown sprite is named PTile while playerTile is 1, or
    /// Mtile while it is 2. A renderer with no sprite throws here.
    /// </summary>
    public void ColorCheck()
    {
        if (playerTile == 1 && spriteRenderer.sprite.name == "PTile")
        {
            animator.SetTrigger("p1Advancing");

        }
        if (playerTile == 2 && spriteRenderer.sprite.name == "Mtile")
        {
            animator.SetTrigger("p2Advancing");

        }

    }
}
