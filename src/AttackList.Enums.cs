/*
 * Declares the shared enumerations for buff classes, buff and attack effect limits, movement
 * speeds and attack identifiers. They hold named values only, with no behaviour.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Members take implicit values from 0 in declaration order, so inserting a member shifts the
/// number of every member after it.
/// </summary>
public enum BuffAttackClass
{
    PowerAttackPlus, ElementResistancePlus, MinorRegen,

    AllResistanceMinor, SpikeResponseMinor, AllBoostMinor,
    
    WeaponResistance, SpikeResponse, AllBoost, 

    GreaterRegen, ElementResistance, AntiDotX, PowerAttack,

    EmergencyRepair,EnergyEfficiency,
}

public enum BuffEffect
{
    OriginalMax = 5,
    EquipmentMax = 20,
}

public enum AttackEffect
{
    SubAttrition = 16,
    /// <summary>
    /// CounterMod and EquipmentMax both equal 20, so converting 20 back to a name can return either
    /// one.
    /// </summary>
    CounterMod = 20,
    EquipmentMax = 20,
    OriginalMax = 40
}

public enum MovementSpeed
{
    Freeze = 0,
    Slow = 150,
    Normal = 300,
    Fast = 450,
    Rapid = 600,
    Blitz = 900,
    StayPut =999,
}

public enum AttackType
{
    MasterSlash, HalfSlash,
    CannonPower, Cannon, InheritLane,
    PikePower, Pike,
    SuckerPunch, ShockWave,SuperPower,SuperSpeed,
    InfiniteSummon, Summon,
    ReserveCannon, ReservePike, Firewall, ExplodeLane,
    FastCannon, FastPike, Backslice, ReserveSword,
    GigatonPunch, Earthshatter, FlameDash, TitanSwing,
    Backstep, BlockPower, UpperSwipe, EmergencyRepair,
    HealMe, Icicle, Lava, PlasmaFreeze,
    Plasmifier, Flux, Flamewreath, GlitchBeam,
    Manacle, CryoEngine, Technician, IcyWind,
    Backstab, PlugIn,
    Flame, FlameCore, MagnetPull, CryoField,
    FlameWorks, SuperCharge, LavaAxe, StasisTile,
    Mimic, DataPhish, GlitchBomb, Xplosion, Grenade,
    ElectroBomb, LightningCrash, WideSlice, SafetyBlock,
    Intercept, Deflect, Misfire, AcidSpit, 
    Rush, RushIn, RedAlert, GreenAlert, 
    PurpleAlert, ShellGame, TileReclaimer, TileExcavator,
    BasicAttack,
    None,
    TileBurst

}
