/*
 * An attack's hit box, made by each client in an AttackList ClientRpc; AttackList sets the fields right
 * after Instantiate. Declares the members the battle scripts use; hits, motion and decay come with the
 * battle's issues.
 */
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

    public void HitBoxDecay(float seconds)
    {

    }

    public void DestroyBlock()
    {

    }
}
