/*
 * Runs one player's attack input, auto-attack charge and the attack feedback shown to both players
 * over Unity networking. Each frame, Update copies the player's ID and status, charges the synced
 * autoTime, clears the attack text after two seconds and refreshes that player's auto bar; only
 * the local player's copy then reads input. A card press takes the front card of the hand in
 * UseCard, which plays its animation; CardCommand reads the same useCard value and sends the
 * matching server commands, attack text and sound. Animations and text go
 * local-to-server-to-clients through Command and ClientRpc pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

[NetworkSettings(channel = 1, sendInterval = 0.015f)]
public partial class AttackList : NetworkBehaviour
{
    //Hit Box
    private GameObject hitBox;
    private BoxCollider2D hitBoxCollider;
    private Transform hitBoxTransform;
    private HitBox hitBoxScript;

    /// <summary>
    /// Assigned from outside; nothing shown here reads it.
    /// </summary>
    public Attack sendAttack;
    /// <summary>
    /// Text panels for both sides. RpcAttackText writes to the one matching playerNum, and Update
    /// blanks it after two seconds.
    /// </summary>
    public Text p1AttackText;
    public Text p2AttackText;
    
    /// <summary>
    /// Auto-attack HUD parts. They are found by name the first time Update runs with a playerNum of
    /// 1 or 2, using the "P1" or "P2" prefix.
    /// </summary>
    public EnergyBar AutoTimer;
    public EnergyBarBase AutoSprite;
    public EnergyBar AutoBuffs;
    /// <summary>
    /// Auto-attack charge. It grows by deltaTime times autoSpeed while the game is unpaused, counts
    /// as full at 1.5, and is zeroed on the server when an auto attack fires.
    /// </summary>
    [SyncVar] public float autoTime;
    public float destroyTimer;
    public string playerName;
    public string damageOrHeal;
    /// <summary>
    /// Public attack-result fields. None are read or written in this code.
    /// </summary>
    public int damageValue;
    public int stunNumber;
    public string status;
    private Player player;
    private Player playerHit;
    private Animator animator;
    public Animator fxAnimator;
    public Animator buffFX;
    private Draw draw;
    public VS vs;    
    public Advance advance;
    public FocusTime focus;
    /// <summary>
    /// Card value last taken from the front of the hand by UseCard, and the value CardCommand
    /// switches on.
    /// </summary>
    public int useCard;
    public TurnBar turnBar;
    /// <summary>
    /// Refreshed from player.playerID every frame. It chooses which HUD panel and text box this
    /// copy drives; values other than 1 and 2 drive neither.
    /// </summary>
    public int playerNum;
    /// <summary>
    /// Synced auto buff level, set to 1 in Start and shown as the current value of the Auto Buffs
    /// bar.
    /// </summary>
    [SyncVar] public int autoBuff;
    /// <summary>
    /// Auto attack type assigned by a card in CardCommand (-5 to -1) and passed to AutoAttack. It
    /// starts at -1, which CardCommand labels "Auto: Cannon".
    /// </summary>
    public int autoAttack;
    /// <summary>
    /// Seconds since the attack text was last set or cleared. It resets to 0 at 2 s and in
    /// RpcAttackText.
    /// </summary>
    public float textTimer;
    /// <summary>
    /// Input lock. It is set when an attack input is accepted and cleared by ResetAttack 0.2 s
    /// later, so at most one card or auto attack is accepted per 0.2 s.
    /// </summary>
    private bool buttonMash;
    public Tutorial tutorial;
    /// <summary>
    /// Charge-rate multiplier set by the auto type. A full charge takes 1.5 / autoSpeed seconds,
    /// for example 1 s at 1.5 and 1.875 s at 0.8.
    /// </summary>
    public float autoSpeed;
    /// <summary>
    /// Marks that the "AutoReady" sound has played for the current charge, so it plays once per
    /// fill and not every frame.
    /// </summary>
    public bool autoFull;

    void Awake()
    {
        // Components on the same object. They are cached once and used every frame.
        player = GetComponent<Player>();
        animator = GetComponent<Animator>();
        advance = GetComponent<Advance>();
        focus = GetComponent<FocusTime>();
        // Scene objects are looked up by exact name, so renaming "VS" or "Turn Bar" in the scene
        // leaves these null.
        vs = GameObject.Find("VS").GetComponent<VS>();
        turnBar = GameObject.Find("Turn Bar").GetComponent<TurnBar>();
        textTimer = 0f;
        // Matches the 1.0 rate of the default auto type -1 that Start assigns.
        autoSpeed = 1f;
        
        buttonMash = false;
        autoFull = false;
        
        // Picks the effect animators out of the children by object name. If no child is named
        // "PlayerFX" or "BuffFX", those fields keep whatever value they already had.
        Animator[] animatorArray = this.gameObject.GetComponentsInChildren<Animator>();
        foreach (var animatorThing in animatorArray){
            if (animatorThing.gameObject.name == "PlayerFX"){
                fxAnimator = animatorThing;
            }
            else if (animatorThing.gameObject.name == "BuffFX"){
                buffFX = animatorThing;
            }
        }

        // The tutorial reference is set only in Tutorial mode. Every other use of tutorial checks
        // it for null first.
        if (Data.data.gamemode == "Tutorial")
        {
            tutorial = GameObject.Find("Battle Menu").GetComponent<Tutorial>();
        }
    }

    void Start()
    {
        // The name is also refreshed every frame in Update, so later renames are picked up.
        playerName = this.gameObject.name;
        Debug.Log(playerName);
        // Starts with an empty charge and a buff level of 1, written through the Network setters
        // of the synced fields.
        NetworkautoTime = 0;
        NetworkautoBuff = 1;
        // Default auto type, matching the "Auto: Cannon" branch of CardCommand.
        autoAttack = -1;

        // Hand source used by UseCard and by both attack-input paths.
        draw = GameObject.Find("Disk Drive").GetComponent<Draw>();

        p1AttackText = GameObject.Find("P1AttackText").GetComponent<Text>();
        p2AttackText = GameObject.Find("P2AttackText").GetComponent<Text>();
    }

    private void Update()
    {     
        // Mirrors the player's current ID and status each frame, so playerNum follows Player even
        // if the ID is assigned after Start.
        playerName = this.gameObject.name;
        playerNum = player.playerID;
        status = player.playerStatus;

        // While the status stays "Stun", HitBoxDestroy(0.1f) is requested again on every frame.
        if (player.playerStatus == "Stun")
        {
            HitBoxDestroy(0.1f);
        }

        if (!turnBar.gamePaused)
        {
            // Charging step. For example, at autoSpeed 1.5 and 0.02 s per frame, autoTime rises by
            // 0.03 per frame until it reaches 1.5.
            if (autoTime < 1.5f)
            {
                NetworkautoTime = autoTime + Time.deltaTime * autoSpeed;
                autoFull = false;
            }
            else if (autoTime >= 1.5f && !autoFull)
            {
                FindObjectOfType<AudioManager>().Play("AutoReady");
                autoFull = true;
            }
        }
        
        if (!turnBar.gamePaused)
        {
            // The timer runs continuously, so text set partway through a cycle would be cut short.
            // RpcAttackText avoids this by zeroing textTimer whenever it writes.
            if (textTimer < 2f)
            {
                textTimer += Time.deltaTime;
            }

            if (textTimer >= 2f)
            {
                if (playerNum == 1)
                {
                    // Blanks the text with a string of three spaces, not an empty string.
                    p1AttackText.text = "   ";
                }
                else if (playerNum == 2)
                {
                    p2AttackText.text = "   ";
                }
                textTimer = 0f;
            }
        }
        
        //Auto GUI
        if (playerNum == 1)
        {
            // The HUD lookups run only while AutoSprite is null, so they happen on the first frame
            // with a valid playerNum and are cached afterwards.
            if (AutoSprite == null)
            {
                AutoBuffs = GameObject.Find("P1 Auto Buffs").GetComponent<EnergyBar>();
                AutoTimer = GameObject.Find("P1 Auto Charge").GetComponent<EnergyBar>();
                AutoSprite = GameObject.Find("P1 Auto Charge").GetComponent<EnergyBarBase>();
            }

            AutoBuffs.valueCurrent = autoBuff;
            // Maps the 0 to 1.5 charge onto 0 to 1. For example, autoTime 0.75 gives 0.5, and an
            // overshoot such as 1.51 gives about 1.007.
            AutoTimer.SetValueF(autoTime*10f/15f);

            if (autoTime < 1.5f)
            {
                // A dark grey tint (47/255, about 0.18 per channel) while charging, and full white
                // once the auto attack is available.
                AutoSprite.tint = new Color(47f/255f, 47f/255f, 47f/255f, 1f);
            }
            else
            {
                AutoSprite.tint = new Color(1f, 1f, 1f, 1f);
            }
        }

        if (playerNum == 2)
        {
            if (AutoSprite == null)
            {
                AutoBuffs = GameObject.Find("P2 Auto Buffs").GetComponent<EnergyBar>();
                AutoTimer = GameObject.Find("P2 Auto Charge").GetComponent<EnergyBar>();
                AutoSprite = GameObject.Find("P2 Auto Charge").GetComponent<EnergyBarBase>();
            }

            AutoBuffs.valueCurrent = autoBuff;
            AutoTimer.SetValueF(autoTime*10f/15f);

            if (autoTime < 1.5f)
            {
                AutoSprite.tint = new Color(47f/255f, 47f/255f, 47f/255f, 1f);
            }
            else
            {
                AutoSprite.tint = new Color(1f, 1f, 1f, 1f);
            }
        }
        
        
        // Everything above runs on every copy of this player, so both screens show both HUDs.
        // Input handling below runs only on the local player's copy.
        if (!isLocalPlayer)
        {
            return;
        }

        // Card attack gate: the player can attack, is not "Iced", the game is not paused, the
        // attack cooldown is at least 0.2 and the input lock is clear. The lock is set even when
        // the hand is empty and no card is used.
        if (Input.GetButtonDown("Confirm") && player.canAttack && player.playerStatus != "Iced" && !turnBar.gamePaused && player.attackCooldown >= 0.2f && !buttonMash)
        {
            if (draw.hand.Count > 0)
            {
                UseCard();
            }
            // ResetAttack is called by name through Invoke, so renaming that method breaks the
            // lock release.
            Invoke("ResetAttack", 0.2f);
            buttonMash = true;

            if (tutorial != null)
            {
                tutorial.z = true;
            }
        }
        
        if (!isLocalPlayer)
        {
            return;
        }

        // The auto attack adds two conditions to the card gate: the turn number must be above 0,
        // and the charge must be full (autoTime >= 1.5).
        if (Input.GetButtonDown("Back") && player.canAttack && player.playerStatus != "Iced" && !turnBar.gamePaused && turnBar.turnNumberInt > 0 && player.attackCooldown >= 0.2f && autoTime >= 1.5f && !buttonMash)
        {
            // The charge reset runs on the server through a Command, while autoFull is cleared
            // locally right away.
            CmdResetAutoTime();
            autoFull = false;
            AutoAttack(autoAttack);
            Invoke("ResetAttack", 0.2f);
            buttonMash = true;
            
            // Tells the tutorial that an auto attack was used, but only while it is on message 4.
            if (tutorial != null && tutorial.messageNumber == 4)
            {
                tutorial.auto = true;
            }
        }
        
        if (!isLocalPlayer)
        {
            return;
        }

        // Taunt has no gates and can be pressed even while paused, locked or iced.
        if (Input.GetButtonDown("Taunt"))
        {
            Taunt();
        }
    }

    /// <summary>
    /// Zeroes the synced charge on the server, so the reset reaches every client through the
    /// SyncVar.
    /// </summary>
    [Command]
    public void CmdResetAutoTime()
    {
        NetworkautoTime = 0;
    }
    
    //For Mobile Use
    public void InitCardAttack()
    {
        // Button entry point with the same gates and effects as the keyboard "Confirm" path in
        // Update. Only the local player's copy acts.
        if (!isLocalPlayer)
        {
            return;
        }

        if (player.canAttack && player.playerStatus != "Iced" && !turnBar.gamePaused && player.attackCooldown >= 0.2f && !buttonMash)
        {
            if (draw.hand.Count > 0)
            {
                UseCard();
            }
            Invoke("ResetAttack", 0.2f);
            buttonMash = true;

            if (tutorial != null)
            {
                tutorial.z = true;
            }
        }
    }
    
    /// <summary>
    /// Button entry point with the same gates as the keyboard "Back" path. It fires the auto attack
    /// with the current autoAttack type and releases the lock after 0.2 s.
    /// </summary>
    public void InitAutoAttack()
    {
        if (!isLocalPlayer)
        {
            return;
        }

        if (player.canAttack && player.playerStatus != "Iced" && !turnBar.gamePaused && turnBar.turnNumberInt > 0 && player.attackCooldown >= 0.2f && autoTime >= 1.5f && !buttonMash)
        {
            CmdResetAutoTime();
            AutoAttack(autoAttack);
            Invoke("ResetAttack", 0.2f);
            buttonMash = true;
            autoFull = false;
            
            if (tutorial != null && tutorial.messageNumber == 4)
            {
                tutorial.auto = true;
            }
        }
    }

    /// <summary>
    /// Releases the input lock, scheduled 0.2 s after each accepted attack input.
    /// </summary>
    void ResetAttack()
    {
        buttonMash = false;
    }

    /// <summary>
    /// Relays the attack name through the server so every client shows it.
    /// </summary>
    [Command]
    public void CmdAttackText(string atkName)
    {
        RpcAttackText(atkName);
    }

    [ClientRpc]
    public void RpcAttackText(string attackName)
    {
        if (playerNum == 1)
        {
            p1AttackText.text = attackName;
        }

        if (playerNum == 2)
        {
            p2AttackText.text = attackName;
        }

        textTimer = 0f;
    }
    
    /// <summary>
    /// Clears every trigger parameter before setting the new one, so a trigger set earlier but not
    /// yet consumed cannot fire after this attack. The animation plays locally at once and is then
    /// sent to the other copies.
    /// </summary>
    public void AnimateAttack(string atk)
    {
        foreach (var param in animator.parameters)
        {
            if (param.type == AnimatorControllerParameterType.Trigger)
            {
                animator.ResetTrigger(param.name);
            }
        }
        animator.SetTrigger(atk);
        CmdAnimateAttack(atk);
    }

    [Command]
    public void CmdAnimateAttack(string attack)
    {
        RpcAnimateAttack(attack);
    }

    [ClientRpc]
    public void RpcAnimateAttack(string atk)
    {
        if (isLocalPlayer){
            return;
        }
        foreach (var param in animator.parameters)
        {
            if (param.type == AnimatorControllerParameterType.Trigger)
            {
                animator.ResetTrigger(param.name);
            }
        }
        animator.SetTrigger(atk);
    }

    [Command]
    public void CmdAnimateBuff(string attack)
    {
        if (!isServer){
            return;
        }

        RpcAnimateBuff(attack);
    }

    [ClientRpc]
    public void RpcAnimateBuff(string atk)
    {
        foreach (var param in buffFX.parameters)
        {
            if (param.type == AnimatorControllerParameterType.Trigger)
            {
                buffFX.ResetTrigger(param.name);
            }
        }
        buffFX.SetTrigger(atk);
    }

    /// <summary>
    /// Takes the card at index 0 of the hand, removes it and redraws the hand, then starts the
    /// card's animation. Callers check that the hand is not empty first, since an empty hand would
    /// fail at index 0. Values that no case names are still removed but play nothing.
    /// </summary>
    void UseCard()
    {
        useCard = draw.hand[0];
        draw.hand.RemoveAt(0);
        draw.ShowHand();

        if (tutorial != null && tutorial.messageNumber == 7)
        {
            tutorial.z = true;
        }

        // Negative values -5 to -1 are auto-type cards, and -111, -222 and -333 are the reserve
        // cards. Positive values play their attack trigger, some with a networked sound.
        switch (useCard){
            //Assign auto card
            case -5:
                AnimateAttack("pCast");
                break;

            case -4:
                AnimateAttack("pCast");
                break;

            case -3:
                AnimateAttack("pCast");
                break;

            case -2:
                AnimateAttack("pCast");
                break;

            case -1:
                AnimateAttack("pCast");
                break;
            
            case -111:
                AnimateAttack("pReserveCannon");
                break;

            case -222:
                AnimateAttack("pReservePike");
                break;

            case -333:
                AnimateAttack("pReserveSword");
                break;

            case 1:
                AnimateAttack("pCannon");
                break;

            case 2:
                AnimateAttack("pPike");
                break;

            case 3:
                AnimateAttack("pFadeSlash");
                break;

            case 4:
                AnimateAttack("pCast");
                break;
            
            case 5:
                AnimateAttack("pCast");
                break;

            case 6:
                AnimateAttack("pBurst");
                break;

            case 7:
                AnimateAttack("pCast");
                break;

            case 8:
                AnimateAttack("pGigatonPunch");
                break;

            case 9:
                AnimateAttack("pFlameDash");
                CmdAttackSFX("FlameDash");
                break;

            case 10:
                AnimateAttack("pUpperSwipe");
                break;

            case 11:
                AnimateAttack("pCast");
                // Uses AttackSFX rather than the Command version that the other cases use.
                AttackSFX("EmergencyRepair");
                break;

            case 12:
                AnimateAttack("pSmash");
                break;

            //Icicle Tower
            case 13:
                // EX cards play their attack only when EX() returns true. Otherwise they show a
                // per-player "no EX" effect ("noEX" for player 1, "noEX2" for player 2) with the
                // "No EX" sound, and no attack animation plays.
                if (EX())
                {
                    AnimateAttack("pSmash");
                    CmdAnimateFX("EX");
                    CmdAttackSFX("EX");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            //Flamewreath
            case 14:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    CmdAttackSFX("EX");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 15:
                AnimateAttack("pMagnetPull");
                break;

            case 16:

                // When the player cannot advance, the card goes back to the front of the hand with
                // no animation, so it is not spent.
                if (player.canAdvance)
                {
                    AnimateAttack("pCast");
                    break;
                }

                draw.hand.Insert(0, 16);
                break;

            case 17:
                AnimateAttack("pCast");
                break;

            //Lightning Crash
            case 18:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    CmdAttackSFX("EX");

                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 19:
                AnimateAttack("pRushIn");
                break;

            case 20:
                AnimateAttack("pShockwave");
                break;

            case 21:
                AnimateAttack("pShotgun");
                break;

            case 22:
                AnimateAttack("pSuckerPunch");
                break;

            case 23:
                AnimateAttack("pCast");
                CmdAttackSFX("HeadsUp");
                break;

            case 24:
                AnimateAttack("pCast");
                CmdAttackSFX("HeadsUp");
                break;

            case 25:
                AnimateAttack("pBurst");
                break;

            case 26:
                AnimateAttack("pPlugIn");
                break;

            case 27:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    // EX mod cards also send a buff effect whose name matches the mod, through
                    // CmdAnimateBuff.
                    CmdAnimateBuff("energyEfficiency");
                    CmdAttackSFX("EX");
                    CmdAttackSFX("HeadsUp");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 28:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    CmdAnimateBuff("regenerator");
                    CmdAttackSFX("EX");
                    CmdAttackSFX("HeadsUp");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 29:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    CmdAnimateBuff("superArmor");
                    CmdAttackSFX("EX");
                    CmdAttackSFX("HeadsUp");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 30:
                if (EX())
                {
                    AnimateAttack("pBurst");
                    CmdAnimateFX("EX");
                    CmdAnimateBuff("technician");
                    CmdAttackSFX("EX");
                    CmdAttackSFX("HeadsUp");
                    break;
                }

                if (playerNum == 1)
                {
                    CmdAnimateFX("noEX");
                }

                if (playerNum == 2)
                {
                    CmdAnimateFX("noEX2");
                }

                CmdAttackSFX("No EX");
                break;

            case 31:
                AnimateAttack("pGlitchBeam");
                CmdAttackSFX("Spacey");
                break;

            case 32:
                AnimateAttack("pThrow");
                CmdAttackSFX("Throw");
                break;

            case 33:
                AnimateAttack("pCast");
                break;

            case 34:
                AnimateAttack("pBurst");
                break;

            case 35:
                AnimateAttack("pThrow");
                CmdAttackSFX("Throw");
                break;

            case 36:
                AnimateAttack("pThrow");
                CmdAttackSFX("Throw");
                break;

            case 37:
                AnimateAttack("pDataPhish");
                break;

            case 38:
                AnimateAttack("pCastL");
                break;

            case 39:
                AnimateAttack("pCastL");
                break;

            case 40:
                AnimateAttack("pCast");
                CmdAnimateBuff("misfire");
                CmdAttackSFX("HeadsUp");
                break;

            case 41:
                AnimateAttack("pThrow");
                CmdAttackSFX("Throw");
                break;

            case 42:
                AnimateAttack("pThrow");
                CmdAttackSFX("Throw");
                break;

            case 43:
                AnimateAttack("pSmashI");
                break;

            case 44:
                AnimateAttack("pEarthbreaker");
                break;

            //Excavate
            case 45:
                AnimateAttack("pSwipe");
                CmdAttackSFX("Throw");
                break;

            //Reclaim
            case 46:
                AnimateAttack("pBurst");
                CmdAttackSFX("HeadsUp");
                CmdAttackSFX("Reflect Beam");
                CmdAttackSFX("Advance");
                break;

            // 999 is the one card value above 46 that has a case here.
            case 999:
                AnimateAttack("pCast");
                CmdAttackSFX("Fuel Siphon");
                break;

            default:
                break;
        }

        // Marks the tutorial step on every card use, including cards returned to the hand and
        // unrecognised values.
        if (tutorial != null)
        {
            tutorial.z = true;
        }
    }
    
    /// <summary>
    /// Switches on the same useCard value UseCard stored and sends the card's server command, its
    /// attack-text broadcast and usually a sound. Values -55 to -11 have cases here but are not
    /// values UseCard animates.
    /// </summary>
    void CardCommand()
    {
        switch (useCard){

            case -55:
                CmdAutoFlux();
                
                CmdAttackSFX("Fireball");
                break;

            case -44:
                CmdAutoFireball();
                
                CmdAttackSFX("Fireball");
                break;

            case -33:
                CmdAutoSword();

                CmdAttackSFX("Sword");
                break;

            case -22:
                CmdAutoPike();
                break;

            case -11:
                CmdAutoCannon();

                CmdAttackSFX("BusterB");
                break;

            //Assign auto card
            case -5:
                // Assigning an auto type sets both the type AutoAttack will receive and its charge
                // rate: Flux 0.8, Fireball 1.5, and Sword, Pike and Cannon 1.0.
                autoAttack = -5;
                autoSpeed = 0.8f;

                CmdAutoBuff();
                
                // The auto effect is triggered on the local FX animator and also sent through
                // CmdAnimateFX.
                fxAnimator.SetTrigger("auto");
                CmdAnimateFX("auto");
                CmdAttackText("Auto: Flux");
                CmdAttackSFX("AutoAttackChange");

                break;

            case -4:
                autoAttack = -4;
                autoSpeed = 1.5f;

                CmdAutoBuff();
                
                fxAnimator.SetTrigger("auto");
                CmdAnimateFX("auto");
                CmdAttackText("Auto: Fireball");
                CmdAttackSFX("AutoAttackChange");

                break;

            case -3:
                autoAttack = -3;
                autoSpeed = 1.0f;
                CmdAutoBuff();
                
                fxAnimator.SetTrigger("auto");
                CmdAnimateFX("auto");
                CmdAttackText("Auto: Sword");
                CmdAttackSFX("AutoAttackChange");

                break;

            case -2:
                autoAttack = -2;
                autoSpeed = 1.0f;
                CmdAutoBuff();
                
                fxAnimator.SetTrigger("auto");
                CmdAnimateFX("auto");
                CmdAttackText("Auto: Pike");
                CmdAttackSFX("AutoAttackChange");

                break;

            case -1:
                autoAttack = -1;
                autoSpeed = 1.0f;
                CmdAutoBuff();
                
                fxAnimator.SetTrigger("auto");
                CmdAnimateFX("auto");
                CmdAttackText("Auto: Cannon");
                CmdAttackSFX("AutoAttackChange");

                break;
            
            case -111:
                CmdReserveCannon();
                CmdAttackText("Reserve Cannon");
                
                CmdAttackSFX("BusterB");
                break;

            case -222:
                CmdReservePike();
                CmdAttackText("Reserve Pike");

                CmdAttackSFX("Pike");
                break;

            case -333:
                CmdReserveSword();
                CmdAttackText("Reserve Sword");

                CmdAttackSFX("Sword");
                break;

            case 1:
                CmdCannon();
                CmdAttackText("Shock Cannon");

                CmdAttackSFX("BusterB");
                break;

            case 2:
                CmdPike();
                CmdAttackText("Frost Pike");

                CmdAttackSFX("Pike");
                break;

            case 3:
                CmdFadeSlash();
                CmdAttackText("Fade Slash");

                CmdAttackSFX("Sword");
                break;

            case 4:
                // Advance and Focus Time run on local components instead of through a Command on
                // this class.
                advance.InitializeAdvance();
                CmdAttackText("Advance");
                
                CmdAttackSFX("Advance");
                break;
            
            case 5:
                focus.InitializeFocus();
                CmdAttackText("Focus Time");

                CmdAttackSFX("Focus");
                break;

            case 6:
                CmdPlasmaFreeze();
                CmdAttackText("Plasma Freeze");

                CmdAttackSFX("PlasmaFreeze");
                break;

            case 7:
                CmdBackstab();
                CmdAttackText("Backstab");
                break;

            case 8:
                CmdGigatonPunch();
                CmdAttackText("Gigaton Punch");

                CmdAttackSFX("GigatonPunch");
                break;

            case 9:
                CmdFlameDash();
                CmdAttackText("Flame Dash");
                break;

            case 10:
                CmdUpperSwipe();
                CmdAttackText("Upper Swipe");

                CmdAttackSFX("UpperSwipe");
                break;

            case 11:
                // Like the auto-type cards, this sets the effect trigger locally and also sends it
                // through CmdAnimateFX.
                fxAnimator.SetTrigger("emergencyRepair");
                CmdAnimateFX("emergencyRepair");

                CmdEmergencyRepair();
                CmdAttackText("Emergency Repair");
                break;

            case 12:
                CmdFrostWave();
                CmdAttackText("Frost Wave");
                break;

            //Icicle Tower
            case 13:
                CmdIcicleTower();
                CmdAttackText("[EX] Icicle Tower");
                break;

            //Flamewreath
            case 14:
                CmdFlamewreath();
                CmdAttackText("[EX] Flamewreath");
                break;

            case 15:
                CmdMagnetPull();
                CmdAttackText("Magnet Pull");
                CmdAttackSFX("MagnetPull");
                break;

            case 16:
                // Sunder is the card that UseCard returns to the hand when player.canAdvance is
                // false. When it gets here, it runs on the local Advance component.
                advance.Sunder();
                CmdAttackText("Sunder");

                CmdAttackSFX("Advance");
                break;

            case 17:
                CmdSafetyBlock();
                CmdAttackText("Safety Block");
                break;

            //Lightning Crash
            case 18:
                CmdLightningCrash();
                CmdAttackText("[EX] Lightning Crash");

                CmdAttackSFX("LightningCrash");

                // Lightning Crash clears the tutorial's EX step, but only on message 10.
                if (tutorial != null && tutorial.messageNumber == 10)
                {
                    tutorial.ex = true;
                }

                break;

            case 19:
                CmdRushIn();
                CmdAttackText("Rush In");

                CmdAttackSFX("RushIn");
                break;

            case 20:
                CmdShockwave();
                CmdAttackText("Shockwave");

                CmdAttackSFX("Shockwave");
                break;

            case 21:
                CmdShotgun();
                CmdAttackText("Shotgun");

                CmdAttackSFX("Shotgun");
                break;

            case 22:
                CmdSuckerPunch();
                CmdAttackText("Sucker Punch");

                CmdAttackSFX("SuckerPunch");
                break;

            case 23:
                CmdAttrition();
                CmdAttackText("Attrition");
                break;

            case 24:
                CmdBlitz();
                CmdAttackText("Blitz");
                break;

            case 25:
                CmdStaticSelector();
                CmdAttackText("Static Selector");

                CmdAttackSFX("Static");
                break;

            case 26:
                CmdPlugIn();
                CmdAttackText("Plug In");
                break;

            case 27:
                CmdEnergyEfficiency();
                CmdAttackText("[EX] Mod: Energy Efficiency");
                break;

            case 28:
                CmdRegenerator();
                CmdAttackText("[EX] Mod: Regenerator");
                break;

            case 29:
                CmdSuperArmor();
                CmdAttackText("[EX] Mod: Super Armor");
                break;

            case 30:
                CmdTechnician();
                CmdAttackText("[EX] Mod: Technician");
                break;

            case 31:
                CmdGlitchBeam();
                CmdAttackText("Glitch Beam");

                CmdAttackSFX("Glitch Beam");
                break;

            case 32:
                CmdLavaAxe();
                CmdAttackText("Lava Axe");
                break;

            case 33:
                CmdIcyWind();
                CmdAttackText("Icy Wind");

                CmdAttackSFX("Icy Wind");
                break;

            case 34:
                CmdXplosion();
                CmdAttackText("Xplosion");
                break;

            case 35:
                CmdGrenade();
                CmdAttackText("Grenade");
                break;

            case 36:
                CmdElectroBomb();
                CmdAttackText("Electro Bomb");
                break;

            case 37:
                CmdDataPhish();
                CmdAttackText("Data Phish");

                CmdAttackSFX("UpperSwipe");
                break;

            //Reflect
            case 38:
                CmdReflect();
                CmdAttackText("Reflect");

                CmdAttackSFX("UpperSwipe");
                break;

            //Deflect
            case 39:
                CmdDeflect();
                CmdAttackText("Deflect");

                CmdAttackSFX("UpperSwipe");
                break;

            case 40:
                CmdMisfire();
                CmdAttackText("Misfire");
                break;

            case 41:
                CmdAutoStopper();
                CmdAttackText("Auto Stopper");
                break;

            //Glitch Bomb
            case 42:
                CmdGlitchBomb();
                CmdAttackText("Glitch Bomb");
                break;

            //Tile Burst
            case 43:
                CmdTileBurst();
                CmdAttackText("Tile Burst");

                CmdAttackSFX("Shockwave");
                break;

            case 44:
                CmdEarthbreaker();
                CmdAttackText("Earthbreaker");

                CmdAttackSFX("Earthbreaker");
                break;

            //Excavate
            case 45:
                CmdExcavate();
                CmdAttackText("Excavate");
                break;

            //Reclaim
            case 46:
                CmdReclaim();
                CmdAttackText("Reclaim");
                break;

            case 999:
                // Fuel Siphon only broadcasts its name here. Its sound is sent from UseCard.
                CmdAttackText("Fuel Siphon");
                break;

            default:
                break;
        }
    }
    
    /// <summary>
    /// Relays an effect name from this player's client through the server to all clients.
    /// </summary>
    [Command]
	void CmdAnimateFX(string fxText)
    {
        RpcAnimateFX(fxText);
    }
}
