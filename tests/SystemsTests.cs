/*
 * Plays the mod's systems through timed scenes: felony stars when a cop sees the driver, spawning
 * of police patrols, peds reacting to an armed player, time-scale easing while aiming, and the
 * game clock. Each scene starts with Start, sets entities and native answers, and raises ticks for
 * a given number of wall-clock milliseconds. It then reads back the wanted level, the created
 * entities, the task lists or the native-call log.
 */
using System;
using System.Linq;
using GTA;
using GTA.Native;
using Xunit;
using static RealLifeMod.Tests.Scene;

namespace RealLifeMod.Tests
{
  public class SystemsTests
  {
    /// <summary>
    /// The player drives at 30 m/s (108 km/h, 67 mph) in front of a cop who sees him; change alters
    /// the scene before the felony check runs.
    /// </summary>
    static int FelonyStars(string settings, Action change = null)
    {
      Main mod = Start(settings);
      Drive(30);
      PedAt(10, RelationshipGroupHash.COP);
      Answer(ClearSightInFront, true);
      // change runs after Drive, the cop and the sight answer are set and before any tick, so it
      // can overwrite any of them.
      change?.Invoke();
      // The stars are read after 150 ms of ticks, so one felony check must fit in that time.
      Run(mod, 150);
      return Game.Player.WantedLevel;
    }

    /// <summary>
    /// Every value passed to SetTimeScale, in order, read as float.
    /// </summary>
    static float[] TimeScales() => Arguments(SetTimeScale).Cast<float>().ToArray();

    /// <summary>
    /// Only the latest written scale is checked, within 0.015 either side of the target; the aiming
    /// test shows a step of 0.01.
    /// </summary>
    static void AssertEasedTo(double target) => Assert.InRange(TimeScales().Last(), target - 0.015, target + 0.015);

    [Fact]
    public void CopSeeingTheDriverSpeedAddsAStar()
    {
      // With default settings, 108 km/h seen by a cop must give one star.
      Assert.Equal(1, FelonyStars(""));
    }

    [Fact]
    public void FelonyCountsOnlyWhatIsSwitchedOnAndSeenByACop()
    {
      Assert.Equal(0, FelonyStars(Set("System_Felony_Speeding_Enabled", "false")));
      // In MPH the same speed reads about 67, which stays under the default limit, while 108 km/h
      // was over it. A limit of 60 mph brings the star back.
      Assert.Equal(0, FelonyStars(Set("General_Settings_KMH_or_MPH", "MPH")));
      Assert.Equal(1, FelonyStars(Set("General_Settings_KMH_or_MPH", "MPH") + Set("System_Felony_Speed_Limit", 60)));

      // A limit of 200 rules out speeding, so any star comes from the driving event alone.
      string slow = Set("System_Felony_Speed_Limit", 200);
      foreach (var (hash, setting) in new[] { (TimeSinceHitVehicle, "System_Felony_HitVehicle_Enabled"),
        (TimeSincePavement, "System_Felony_Pavement_Enabled"), (TimeSinceAgainstTraffic, "System_Felony_AgainstTraffic_Enabled") })
      {
        // An answer of 100 replaces the -1 set by Drive, and a star is expected unless the
        // matching setting is false.
        Assert.Equal(1, FelonyStars(slow, () => Answer(hash, 100)));
        Assert.Equal(0, FelonyStars(slow + Set(setting, "false"), () => Answer(hash, 100)));
      }

      // World.Peds[1] is the cop, since the player is index 0; making him a civilian removes the
      // only witness.
      Assert.Equal(0, FelonyStars("", () => World.Peds[1].RelationshipGroup = (int)RelationshipGroupHash.CIVMALE));
      Assert.Equal(0, FelonyStars("", () => Answer(ClearSightInFront, false)));
      // A view distance of 5 leaves the cop at 10 out of sight range.
      Assert.Equal(0, FelonyStars(Set("System_Felony_Cops_View_Distance", 5)));
      // A player who already has two stars keeps two; the speeding must not add a third.
      Assert.Equal(2, FelonyStars("", () => Game.Player.WantedLevel = 2));
    }

    [Fact]
    public void PoliceSpawnsAPatrolCarWhileNoCopIsNear()
    {
      Main mod = Start();

      // Nothing may spawn in the first 2 s, and by 2.7 s one cop and one car must exist.
      Run(mod, 2000);
      Assert.Single(World.Peds);
      Run(mod, 700);

      Ped cop = World.Peds[1];
      Vehicle car = Assert.Single(World.Vehicles);
      Assert.Contains((long)cop.Model.Hash, NativeHelper.CITY_POLICE_PED_MODELS_LIST());
      Assert.True(NativeHelper.__VEHICLE_IS_POLICE_FORCE(car));
      Assert.Same(cop, car.GetPedOnSeat(VehicleSeat.Driver));
      // The cop's last task must be CruiseWithVehicle.
      Assert.Equal("CruiseWithVehicle", cop.Task.Given.Last());
    }

    [Fact]
    public void PoliceSpawnsNothingForAWantedPlayerOrNearACop()
    {
      Main mod = Start();
      Game.Player.WantedLevel = 1;
      // A wanted player gets no patrol over 2.7 s.
      Run(mod, 2700);
      Assert.Single(World.Peds);

      Game.Player.WantedLevel = 0;
      // A cop at 299 is inside the default no-cops distance of 300, so again nothing may spawn.
      PedAt(299, RelationshipGroupHash.COP);
      Run(mod, 2600);
      Assert.Equal(2, World.Peds.Count);
      Assert.Empty(World.Vehicles);
    }

    [Fact]
    public void PedsReactToAnArmedPlayerByTheirGroup()
    {
      Main mod = Start();
      Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 10, true, true);
      Answer(ClearSightInFront, true);
      Ped man = PedAt(3, RelationshipGroupHash.CIVMALE), woman = PedAt(4, RelationshipGroupHash.CIVFEMALE),
        gang = PedAt(5, RelationshipGroupHash.AMBIENT_GANG_BALLAS), guard = PedAt(6, RelationshipGroupHash.SECURITY_GUARD);
      // This cop stands within sight of the armed player, and the test expects one star from him.
      PedAt(7, RelationshipGroupHash.COP);

      Run(mod, 800);

      Assert.Equal(new[] { "TurnTo", "LookAt", "ClearAll", "FleeFrom" }, man.Task.Given);
      Assert.Equal("ReactAndFlee", woman.Task.Given.Last());
      Assert.Equal("FightAgainst", gang.Task.Given.Last());
      Assert.Equal("ShootAt", guard.Task.Given.Last());
      Assert.Equal(1, Game.Player.WantedLevel);
    }

    [Fact]
    public void PedsReactOnceOnlyToAFirearmInSightAndReach()
    {
      foreach (WeaponHash weapon in new[] { WeaponHash.Unarmed, WeaponHash.Knife, WeaponHash.Pistol })
      {
        Main mod = Start();
        Game.Player.Character.Weapons.Give(weapon, 10, true, true);
        Ped ped = PedAt(3, RelationshipGroupHash.CIVMALE);
        // Unarmed and the knife get clear sight and the pistol gets none, so in each pass only one
        // condition for a reaction is missing.
        Answer(ClearSightInFront, weapon != WeaponHash.Pistol);
        Run(mod, 800);
        Assert.Empty(ped.Task.Given);
      }

      Main reacting = Start();
      Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 10, true, true);
      Answer(ClearSightInFront, true);
      // The peds stand at three distances: 3 must flee, 18 must only turn and look, 25 must get
      // nothing.
      Ped near = PedAt(3, RelationshipGroupHash.CIVMALE), lookingOn = PedAt(18, RelationshipGroupHash.CIVMALE), far = PedAt(25, RelationshipGroupHash.CIVMALE);
      // The 1400 ms run is longer than the reaction needs, so the exact task lists show no ped is
      // told again.
      Run(reacting, 1400);

      Assert.Equal(new[] { "TurnTo", "LookAt", "ClearAll", "FleeFrom" }, near.Task.Given);
      Assert.Equal(new[] { "TurnTo", "LookAt" }, lookingOn.Task.Given);
      Assert.Empty(far.Task.Given);
      // Speech calls carry the ped handle first and the line name second; filtering by handle
      // keeps only the near ped's lines.
      string[] lines = Function.Log.Where(call => call.Hash == (Hash)Speech && (int)call.Arguments[0] == near.Handle).Select(call => (string)call.Arguments[1]).ToArray();
      Assert.Equal("Generic_Frightened_High", lines[0]);
      // After the high-fright line, a medium one must follow at some point.
      Assert.Contains("Generic_Frightened_Med", lines.Skip(1));
    }

    [Fact]
    public void AimingOnFootEasesTheTimeScaleDown()
    {
      Main mod = Start();
      Game.Player.IsAiming = true;

      // Each tick is expected to lower the scale by 0.01 from 0.99, so step n writes 0.99 - 0.01n;
      // five ticks give 0.99, 0.98, 0.97, 0.96 and 0.95.
      Run(mod, 300);

      float[] scales = TimeScales();
      Assert.True(scales.Length >= 5);
      for (int step = 0; step < scales.Length; step++)
        Assert.Equal(0.99 - 0.01 * step, scales[step], 3);
    }

    [Fact]
    public void TimeScaleFollowsCoverShootingDriveByArrestSpecialAbilityAndMission()
    {
      // Each situation gets its own target scale, so every assert shows which one the mod chose.
      Main mod = Start(Set("System_Reflexe_Aiming_On_Cover_Scale", 0.95), Set("System_Reflexe_Aiming_In_Vehicle_Scale", 0.9),
        Set("System_Reflexe_Death_Arrested_Scale", 0.85));
      Game.Player.IsAiming = true;

      Answer(AimingFromCover, true);
      Run(mod, 300);
      AssertEasedTo(0.95);

      Game.Player.Character.IsShooting = true;
      // Shooting from cover must ease the scale back up to 0.99 within 100 ms.
      Run(mod, 100);
      AssertEasedTo(0.99);

      // Drive(0) seats the player as driver, and that driver is the ped marked as doing a
      // drive-by.
      Drive(0).GetPedOnSeat(VehicleSeat.Driver).IsDoingDriveBy = true;
      Run(mod, 300);
      AssertEasedTo(0.9);

      // Being arrested must win over the drive-by, easing to the arrest scale.
      Answer(BeingArrested, true);
      Run(mod, 300);
      AssertEasedTo(0.85);

      Answer(SpecialAbility, true);
      int written = TimeScales().Length;
      Run(mod, 100);
      // While the special ability answers true, no new scale may be written, so the count stays
      // the same.
      Assert.Equal(written, TimeScales().Length);

      Answer(MissionFlag, true);
      Run(mod, 100);
      // On a mission, the last scale written must be exactly 1.
      Assert.Equal(1.0f, TimeScales().Last());
    }

    [Fact]
    public void GameClockFollowsTheRealClockAndRunsAgainWhenSwitchedOff()
    {
      Main mod = Start();
      Run(mod, 150);
      // The game clock must trail the real time of day by 0 to 5 s after 150 ms of ticks.
      Assert.InRange((DateTime.Now.TimeOfDay - World.CurrentDayTime).TotalSeconds, 0, 5);
      Assert.Equal(true, Arguments(PauseClock).Last());

      mod = Start(Set("System_Time_Enabled", "false"));
      mod.RaiseTick();
      // When the time system is switched off, a single tick must pass false to PauseClock, where
      // the running system passed true.
      Assert.Equal(false, Arguments(PauseClock).Last());
    }
  }
}
