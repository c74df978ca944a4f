/*
 * An attack's hit box, made by each client in an AttackList ClientRpc; AttackList sets the fields right
 * after Instantiate, so they are read in Start and Update. A box hits a player tagged Player other than
 * its owner (any player with selfDamage), blocks enemy boxes when hitboxSwitch is set, moves along the
 * board for the travelling attacks and is destroyed when its decay runs out. Timers and motion stop while
 * the Turn Bar is paused. Forward is +x for player 1 and -x for player 2.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitBox : MonoBehaviour
{
    //Owner and hit
    public int playerInt;
    public int damageValue;
    public int stunNumber;
    public int knockback;
    public string damageOrHeal;
    public bool oneHit;
    public bool reactable;
    public bool grounded;
    public bool selfDamage;
    public bool persistent;
    public float destroyTime;

    //Effects on hit
    public bool iceHit;
    public bool fireHit;
    public bool stunner;

    //Blocks
    public bool isObject;
    public int objectHealth;
    public bool hitboxSwitch;
    public bool safetyBlock;

    //Motion
    public bool cannonInitiated;
    public bool fireballInitiated;
    public bool fluxInitiated;
    public bool wallBounce;
    public bool pfInitiated;
    public bool thrown;
    public bool lavaAxeThrown;
    public bool excavate;
    public bool lobbed;
    public bool backstab;
    public bool staticSelector;
    public bool icyWind;

    //Special effects
    public bool greenExplosion;
    public bool glitchExplosion;
    public bool glitchBeam;
    public bool plugIn;
    public bool dataPhish;
    public bool reflect;
    public bool deflect;
    public bool reflectBeam;
    public bool deflectBeam1;
    public bool deflectBeam2;
    public bool breaker;
    public int earthbreaker;
    public bool reclaim;

    //Xplosion path
    public bool specialOrb;
    public bool airOrb;
    public Transform[] transforms;
    public int spawnPoint;
    public Player player;

    //Sprites only
    public bool autoSwordInit;
    public bool reserveSwordInit;
    public bool swordInitiated;
    public bool usInitiated;
    public bool dataPhishInit;
    public bool flamewreathInit;
    public bool explosion;
    public bool jolt;
    public bool purpleExplosion;
    public bool dust;
    public bool grenade;
    public bool eGrenade;
    public bool glitchBomb;
    public bool autoStopper;
    public bool frostWaveInit;
    public bool lightningCrash;

    TurnBar turnBar;
    int dir;
    //Unpaused seconds left before the box is destroyed, and since Start
    float timeLeft = float.MaxValue;
    float age;
    //World units per second along x
    float velocity;
    Vector3 start;
    //Tile a lobbed shell lands on, and the tiles an Xplosion section visits
    int landing;
    List<int> path;

    void Start()
    {
        turnBar = FindObjectOfType<TurnBar>();
        if (player != null)
        {
            playerInt = player.playerID;
        }
        //Excavate's dust has no owner: a sprite that only decays
        else if (playerInt == 0)
        {
            return;
        }
        else
        {
            player = GameObject.Find("Player" + playerInt).GetComponent<Player>();
        }
        dir = playerInt == 1 ? 1 : -1;
        if (destroyTime > 0)
        {
            HitBoxDecay(destroyTime);
        }

        if (cannonInitiated)
        {
            velocity = 300 * dir;
        }
        if (fireballInitiated || thrown)
        {
            velocity = 150 * dir;
        }
        if (icyWind)
        {
            velocity = 120 * dir;
        }
        if (fluxInitiated || pfInitiated)
        {
            velocity = 60 * dir;
        }
        if (velocity != 0 || lobbed || backstab || staticSelector)
        {
            transform.parent = null;
        }
        start = transform.position;
        //The Static ball's collider, not its sprite, runs along the top and bottom rows
        if (staticSelector)
        {
            start.y -= GetComponent<BoxCollider2D>().offset.y;
        }
        landing = Step(player.panelNum, 3 * dir);

        if (excavate && TileAt(Step(player.panelNum, dir)) != null)
        {
            TileAt(Step(player.panelNum, dir)).tileStatus(2, false);
        }
        //Once per cast
        if (reclaim)
        {
            player.GetComponent<Advance>().InitializeReclaim();
            foreach (HitBox b in player.gameObject.GetComponentsInChildren<HitBox>())
            {
                b.reclaim = false;
            }
        }
        //Columns ahead of the spawn tile: the same row, then the rows above and below, in turn
        if (specialOrb)
        {
            path = new List<int>();
            int row = (spawnPoint - 1) / 6;
            for (int k = 1; Step(spawnPoint, k * dir) != 0; k++)
            {
                int n = Step(spawnPoint, k * dir);
                if (k % 2 == 1)
                {
                    path.Add(n);
                }
                if (k % 2 == 0 && row > 0)
                {
                    path.Add(n - 6);
                }
                if (k % 2 == 0 && row < 2)
                {
                    path.Add(n + 6);
                }
            }
            Walk();
        }
    }

    void Update()
    {
        if (turnBar.gamePaused)
        {
            return;
        }
        age += Time.deltaTime;
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            Destroy(gameObject);
        }
        Vector3 p = transform.position;

        if (velocity != 0)
        {
            transform.position = new Vector2(p.x + velocity * Time.deltaTime, p.y);
            //Flux turns back once at the far back column, a missed Lava Axe stays there
            if (p.x * dir > 135 && (wallBounce || lavaAxeThrown))
            {
                velocity = lavaAxeThrown ? 0 : -velocity;
                wallBounce = false;
            }
            if ((velocity > 0 ? p.x : -p.x) > 150)
            {
                Destroy(gameObject);
            }
        }
        if (lobbed)
        {
            float f = age < 0.6f ? age / 0.6f : 1;
            transform.position = new Vector2(start.x + 159 * dir * f, start.y + 60 * f * (1 - f));
            if (f == 1)
            {
                Land();
            }
        }
        if (backstab && age > 0.5f)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
        //Round the board: along the top row, down, back along the bottom row, up
        if (staticSelector)
        {
            float d = age * 100 % 604;
            float x = d < 260 ? d : d < 302 ? 260 : d < 562 ? 562 - d : 0;
            float y = d < 260 ? 0 : d < 302 ? 260 - d : d < 562 ? -42 : d - 604;
            transform.position = new Vector2(start.x + x * dir, start.y + y);
        }
        if (specialOrb && age >= 0.15f)
        {
            Walk();
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        //Bomb pieces before landing, shells in flight and beams not yet fired hit nothing
        if (!enabled || lobbed || ((reflectBeam || deflectBeam1 || deflectBeam2) && velocity == 0))
        {
            return;
        }
        HitBox h = coll.GetComponent<HitBox>();
        if (hitboxSwitch && h != null && h.playerInt != playerInt && !h.hitboxSwitch && !h.persistent)
        {
            Block(h);
        }
        Tile tile = coll.GetComponent<Tile>();
        if (breaker && tile != null)
        {
            Crack(tile.tileID);
        }
        if (coll.gameObject.tag == "Player")
        {
            Player p = coll.GetComponentInParent<Player>();
            if (p.playerID != playerInt || selfDamage)
            {
                Hit(p);
            }
        }
    }

    void Hit(Player p)
    {
        //A reflect or deflect barrier on the target takes the hit instead
        foreach (HitBox b in p.gameObject.GetComponentsInChildren<HitBox>())
        {
            if (b.reflect || b.deflect)
            {
                b.Block(this);
                return;
            }
        }
        if (plugIn && p.playerStatus != "Normal" && p.playerStatus != "EX")
        {
            player.Damage(-damageValue, -1);
        }
        if (damageOrHeal == "damage")
        {
            p.Damage(damageValue, stunNumber);
        }
        if (damageOrHeal == "heal")
        {
            player.Damage(-damageValue, -1);
        }
        if (iceHit || pfInitiated)
        {
            p.Status("Iced");
        }
        if (fireHit)
        {
            p.Status("Burn");
        }
        if (stunner)
        {
            p.Status("Stun");
        }
        if (knockback != 0)
        {
            p.KnockBack(knockback);
        }
        if (glitchExplosion || glitchBeam)
        {
            p.Mod(-2, 0);
        }
        if (icyWind)
        {
            p.FocusSelf();
        }
        //Back to a level 1 Auto Cannon
        if (greenExplosion)
        {
            AttackList attacks = p.GetComponent<AttackList>();
            attacks.NetworkautoBuff = 1;
            attacks.autoAttack = -1;
            attacks.autoSpeed = 1;
        }
        //The owner copies the target's next card, once per cast
        if (dataPhish && player.isLocalPlayer)
        {
            Draw draw = FindObjectOfType<Draw>();
            if (draw.hand.Count < 5 && p.nextCard != 0)
            {
                draw.hand.Insert(0, p.nextCard);
                draw.ShowHand();
            }
            foreach (HitBox b in player.gameObject.GetComponentsInChildren<HitBox>())
            {
                b.dataPhish = false;
            }
        }
        if ((oneHit || lavaAxeThrown) && !persistent)
        {
            Destroy(gameObject);
        }
        if (stunNumber > 0 && MainCamera.camera != null)
        {
            MainCamera.camera.CameraShake(stunNumber, 0.1f);
        }
    }

    //Destroys an enemy box: a block loses its health, a reflect or deflect barrier fires its beams
    void Block(HitBox h)
    {
        h.gameObject.SetActive(false);
        Destroy(h.gameObject);
        objectHealth -= h.damageValue;
        if (isObject && objectHealth <= 0)
        {
            DestroyBlock();
        }
        if (reflect || deflect)
        {
            foreach (HitBox b in transform.parent.gameObject.GetComponentsInChildren<HitBox>())
            {
                if ((b.reflectBeam || b.deflectBeam1 || b.deflectBeam2) && b.velocity == 0)
                {
                    Vector3 p = b.transform.position;
                    b.transform.parent = null;
                    b.transform.position = new Vector2(p.x, p.y + (b.deflectBeam1 ? 21 : b.deflectBeam2 ? -21 : 0));
                    b.velocity = 300 * dir;
                }
            }
        }
    }

    //On a board tile that is not breaking the pieces go live where they are; the shell goes
    void Land()
    {
        Tile tile = TileAt(landing);
        if (tile != null && tile.currentStatus != 2)
        {
            foreach (HitBox b in gameObject.GetComponentsInChildren<HitBox>())
            {
                b.enabled = true;
                b.GetComponent<BoxCollider2D>().enabled = true;
                b.transform.parent = null;
            }
            for (int n = landing; earthbreaker != 0 && n != 0; n = Step(n, earthbreaker))
            {
                Crack(n);
            }
        }
        Destroy(gameObject);
    }

    //Next tile of an Xplosion section, cracked; dies after the last
    void Walk()
    {
        age = 0;
        if (path.Count == 0)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = transforms[path[0] - 1].position;
        Crack(path[0]);
        path.RemoveAt(0);
    }

    //Tile number steps columns toward +x from tile n, 0 off the board
    int Step(int n, int steps)
    {
        int c = (n - 1) % 6 + steps;
        return n > 0 && c >= 0 && c < 6 ? n + steps : 0;
    }

    Tile TileAt(int n)
    {
        GameObject tile = GameObject.Find("Tile " + n);
        return tile == null ? null : tile.GetComponent<Tile>();
    }

    void Crack(int n)
    {
        Tile tile = TileAt(n);
        if (tile != null && tile.currentStatus == 1)
        {
            tile.tileStatus(4, false);
        }
    }

    public void HitBoxDecay(float seconds)
    {
        if (seconds < timeLeft)
        {
            timeLeft = seconds;
        }
    }

    public void DestroyBlock()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
