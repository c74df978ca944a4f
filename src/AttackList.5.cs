using UnityEngine;
using UnityEngine.Networking;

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

[NetworkSettings(channel = 1, sendInterval = 0.015f)]
public partial class AttackList : NetworkBehaviour
{
    //Attack Text
    [ClientRpc]
    public void RpcAttackText(string attackName)
    {
    }

    // Named Attacks
 #region Animation  
    //===> Standard Animation

    [ClientRpc]
    public void RpcAnimateAttack(string atk)
    {
        anim.SetTrigger(atk);
    }

    //====> Buff Animation
    [ClientRpc]
    public void RpcAnimateBuff(string atk)
    {
        buff.SetTrigger(atk);
    }

    //===> FX Animation
    [ClientRpc]
    public void RpcAnimateFX(string fx)
    {
        fxAnim.SetTrigger(fx);
    }

    //===> Attack SFX
    [ClientRpc]
    public void RpcAttackSFX(string s)
    {
        fight.SelectSFX(s);
    }
    #endregion



    #region Stackables

    [ClientRpc]
    public void RpcAutoCannon()
    {
        weapControl.selectedType = AttackType.Cannon;
        RpcAttackText("Cannon");
    }

    [ClientRpc]
    public void RpcAutoPike()
    {
        weapControl.selectedType = AttackType.Pike;
        RpcAttackText("Pike");
    }

    [ClientRpc]
    public void RpcAutoSword()
    {
        weapControl.selectedType = AttackType.MasterSlash;
        RpcAttackText("MasterSlash");
    }

    [ClientRpc]
    public void RpcAutoFireball()
    {
        fight.FireballUsed();
    }

    [ClientRpc]
    public void RpcAutoFlux()
    {
        fight.FluxUsed();
    }

   // General Named Attacks
   //=====> Reserve C R S
    [ClientRpc]
    public void RpcReserveCannon()
    {
        weapControl.selectedType = AttackType.ReserveCannon;
        RpcAttackText("ReserveCannon");
    }

    [ClientRpc]
    public void RpcReservePike()
    {
        weapControl.selectedType = AttackType.ReservePike;
        RpcAttackText("ReservePike");
    }

    [ClientRpc]
    public void RpcReserveSword()
    {
        weapControl.selectedType = AttackType.ReserveSword;
        RpcAttackText("ReserveSword");
    }
    #endregion

    #region NamedAttacks
    //=====> Cannon / Pike
    [ClientRpc]
    public void RpcCannon()
    {
        weapControl.selectedType = AttackType.Cannon;
        RpcAttackText("Cannon");
    }

    [ClientRpc]
    public void RpcPike()
    {
        weapControl.selectedType = AttackType.Pike;
        RpcAttackText("Pike");
    }
    
    [ClientRpc]
    public void RpcFadeSlash()
    {
        weapControl.selectedType = AttackType.WideSlice;
        RpcAttackText("WideSlice");
    }
    
    [ClientRpc]
    public void RpcPlasmaFreeze()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.FrostTileAoe;
        RpcAttackText("PlasmaFreeze");
    }
    
    [ClientRpc]
    public void RpcBackstab()
    {
        weapControl.selectedType = AttackType.Backstab;
        RpcAttackText("Backstab");
    }
    
    [ClientRpc]
    public void RpcGigatonPunch()
    {
        weapControl.selectedType = AttackType.GigatonPunch;
        RpcAttackText("GigatonPunch");
    }
    
    [ClientRpc]
    public void RpcFlameDash()
    {
        weapControl.selectedType = AttackType.FlameDash;
        RpcAttackText("FlameDash");
    }
    
    [ClientRpc]
    public void RpcUpperSwipe()
    {
        weapControl.selectedType = AttackType.UpperSwipe;
        RpcAttackText("UpperSwipe");
    }
    
    [ClientRpc]
    public void RpcEmergencyRepair()
    {
        fight.RestoreHP();
        RpcAttackText("EmergencyRepair");
    }
    
    [ClientRpc]
    public void RpcFrostWave()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.FrostTile5;
        RpcAttackText("FrostWave");
    }

    [ClientRpc]
    public void RpcIcicleTower()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.IceTowerAoe;
        RpcAttackText("IcicleTower");
    }

    [ClientRpc]
    public void RpcFlamewreath()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.FireLineAoe;
        RpcAttackText("Flamewreath");
    }
    
    [ClientRpc]
    public void RpcMagnetPull()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.MetalCorePull;
        RpcAttackText("MagnetPull");
    }

    [ClientRpc]
    public void RpcSafetyBlock()
    {
        weapControl.selectedType = AttackType.SafetyBlock;
        RpcAttackText("SafetyBlock");
    }
    
    [ClientRpc]
    public void RpcLightningCrash()
    {
        weapControl.selectedType = AttackType.LightningCrash;
        RpcAttackText("LightningCrash");
    }
    
    [ClientRpc]
    public void RpcRushIn()
    {
        weapControl.selectedType = AttackType.RushIn;
        RpcAttackText("RushIn");
    }
    
    [ClientRpc]
    public void RpcShockwave()
    {
        weapControl.selectedType = AttackType.ShockWave;
        RpcAttackText("ShockWave");
    }
    
    [ClientRpc]
    public void RpcShotgun()
    {
        weapControl.selectedType = AttackType.WideSlice;
        RpcAttackText("WideSlice");
    }
    
    [ClientRpc]
    public void RpcSuckerPunch()
    {
        weapControl.selectedType = AttackType.SuckerPunch;
        RpcAttackText("SuckerPunch");
    }
    
    [ClientRpc]
    public void RpcAttrition()
    {
        fight.Attrition();
        RpcAttackText("Attrition");
    }
    
    [ClientRpc]
    public void RpcBlitz()
    {
        fight.Blitz();
        RpcAttackText("Blitz");
    }
    
    [ClientRpc]
    public void RpcStaticSelector()
    {
        fight.Static();
        RpcAttackText("Static");
    }
    
    [ClientRpc]
    public void RpcFlux()
    {
        fight.Flux();
        RpcAttackText("Flux");
    }
    
    [ClientRpc]
    public void RpcPlugIn()
    {
        chipIns.PlugIn();
        RpcAttackText("PlugIn");
    }
    
    [ClientRpc]
    public void RpcEnergyEfficiency()
    {       
        RpcAttackText("EnergyEfficiency");
    }
    
    [ClientRpc]
    public void RpcRegenerator()
    {       
        RpcAttackText("Regenerator");
    }
    
    [ClientRpc]
    public void RpcSuperArmor()
    {       
        RpcAttackText("SuperArmor");
    }
    
    [ClientRpc]
    public void RpcTechnician()
    {
        fight.Tech();
        RpcAttackText("Technician");
    }
    
    [ClientRpc]
    public void RpcGlitchBeam()
    {
        tileMan.nextTileChoice = WolfTileManager.TileChoice.StaticTileAoe;
        RpcAttackText("GlitchBeam");
    }
    
    [ClientRpc]
    public void RpcLavaAxe()
    {
        weapControl.selectedType = AttackType.LavaAxe;
        RpcAttackText("LavaAxe");
    }
    
    [ClientRpc]
    public void RpcIcyWind()
    {
        weapControl.selectedType = AttackType.IcyWind;
        RpcAttackText("IcyWind");
    }

    [ClientRpc]
    public void RpcXplosion()
    {
        weapControl.selectedType = AttackType.Xplosion;
        RpcAttackText("Xplosion");
    }

    [ClientRpc]
    public void RpcGrenade()
    {
        weapControl.selectedType = AttackType.Grenade;
        RpcAttackText("Grenade");
    }
    
    [ClientRpc]
    public void RpcElectroBomb()
    {
        weapControl.selectedType = AttackType.ElectroBomb;
        RpcAttackText("ElectroBomb");
    }
    
    [ClientRpc]
    public void RpcDataPhish()
    {
        weapControl.selectedType = AttackType.Mimic;
        RpcAttackText("DataPhish");
    }

    [ClientRpc]
    public void RpcReflect()
    {
        weapControl.selectedType = AttackType.Intercept;
        RpcAttackText("Intercept");
    }

    [ClientRpc]
    public void RpcDeflect()
    {
        weapControl.selectedType = AttackType.Deflect;
        RpcAttackText("Deflect");
    }

    [ClientRpc]
    public void RpcMisfire()
    {
        weapControl.selectedType = AttackType.Misfire;
        RpcAttackText("Misfire");
    }

    [ClientRpc]
    public void RpcAutoStopper()
    {
        weapControl.selectedType = AttackType.BasicAttack;
        RpcAttackText("BasicAttack");
    }

    [Command]
    public void CmdGlitchBomb()
    {
        weapControl.selectedType = AttackType.GlitchBomb;
        RpcAttackText("GlitchBomb");
    }

    [Command]
    public void CmdTileBurst()
    {
        weapControl.selectedType = AttackType.TileBurst;
        RpcAttackText("TileBurst");
    }

    [ClientRpc]
    public void RpcGlitchBomb()
    {
        RpcAttackText("GlitchBomb");
    }

    [ClientRpc]
    public void RpcTileBurst()
    {
        RpcAttackText("TileBurst");
    }
    
    [Command]
    public void CmdEarthbreaker()
    {
        weapControl.selectedType = AttackType.Earthshatter;
        RpcAttackText("Earthbreaker");
    }

    [Command]
    public void CmdExcavate()
    {
        weapControl.selectedType = AttackType.TileExcavator;
        RpcAttackText("Excavate");
    }

    [Command]
    public void CmdReclaim()
    {
        weapControl.selectedType = AttackType.TileReclaimer;
        RpcAttackText("Reclaim");
    }

    [ClientRpc]
    public void RpcEarthbreaker()
    {
        RpcAttackText("Earthbreaker");
    }

    [ClientRpc]
    public void RpcExcavate()
    {
        RpcAttackText("Excavate");
    }

    [ClientRpc]
    public void RpcReclaim()
    {
        RpcAttackText("Reclaim");
    }
    #endregion
}
