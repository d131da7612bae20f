// Stand-in for the game's model and weapon hashes (ScriptHookVDotNet 2): only the members the mod
// names, each the Jenkins one-at-a-time hash of the lower-case game name.
namespace GTA
{
  /// <summary>
  /// Members missing here can still be cast from a number but have no name, unlike
  /// ScriptHookVDotNet 2, which names every model and weapon.
  /// </summary>
  public enum PedHash : uint
  {
    Cop01SFY = 368603149,
    Cop01SMY = 1581098148,
    Marine01SMM = 4074414829,
    Marine01SMY = 1702441027,
    Marine02SMM = 4028996995,
    Mexboss02GMY = 2997633026,
    Sheriff01SFY = 1096929346,
    Sheriff01SMY = 2974087609,
    SWAT01SMY = 2374966032
  }

  public enum VehicleHash : uint
  {
    Police = 2046537925,
    Police2 = 2667966721,
    Police3 = 1912215274,
    Police4 = 2321795001
  }

  public enum WeaponHash : uint
  {
    AdvancedRifle = 2937143193,
    APPistol = 584646201,
    AssaultRifle = 3220176749,
    AssaultShotgun = 3800352039,
    AssaultSMG = 4024951519,
    Bat = 2508868239,
    BullpupRifle = 2132975508,
    BullpupShotgun = 2640438543,
    BZGas = 2694266206,
    CarbineRifle = 2210333304,
    CombatMG = 2144741730,
    CombatPDW = 171789620,
    CombatPistol = 1593441988,
    Crowbar = 2227010557,
    Dagger = 2460120199,
    FireExtinguisher = 101631238,
    Firework = 2138347493,
    GolfClub = 1141786504,
    Grenade = 2481070269,
    GrenadeLauncher = 2726580491,
    GrenadeLauncherSmoke = 1305664598,
    Gusenberg = 1627465347,
    Hammer = 1317494643,
    Hatchet = 4191993645,
    HeavyPistol = 3523564046,
    HeavyShotgun = 984333226,
    HeavySniper = 205991906,
    HomingLauncher = 1672152130,
    Knife = 2578778090,
    MarksmanRifle = 3342088282,
    MG = 2634544996,
    MicroSMG = 324215364,
    Minigun = 1119849093,
    Molotov = 615608432,
    Musket = 2828843422,
    Nightstick = 1737195953,
    PetrolCan = 883325847,
    Pistol = 453432689,
    Pistol50 = 2578377531,
    ProximityMine = 2874559379,
    PumpShotgun = 487013001,
    Railgun = 1834241177,
    RPG = 2982836145,
    SawnOffShotgun = 2017895192,
    SMG = 736523883,
    SmokeGrenade = 4256991824,
    SniperRifle = 100416529,
    Snowball = 126349499,
    SNSPistol = 3218215474,
    SpecialCarbine = 3231910285,
    StickyBomb = 741814745,
    StunGun = 911657153,
    Unarmed = 2725352035,
    VintagePistol = 137902532
  }
}
