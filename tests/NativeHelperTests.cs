/*
 * Checks NativeHelper's weapon test, its speed conversions, its police vehicle list and its
 * cop-in-area test against a freshly reset world or plain numbers.
 */
using GTA;
using GTA.Math;
using Xunit;
using static RealLifeMod.Tests.Scene;

namespace RealLifeMod.Tests
{
  public class NativeHelperTests
  {
    [Fact]
    public void ArmedMeansAnyWeaponButUnarmedOrOnlyFirearmsWhenChecked()
    {
      Game.Reset();
      Ped ped = Game.Player.Character;
      // A freshly reset player holds only Unarmed, which must not count as armed.
      Assert.False(NativeHelper.__PED_IS_ARMED(ped));

      ped.Weapons.Give(WeaponHash.Knife, 1, true, true);
      Assert.True(NativeHelper.__PED_IS_ARMED(ped));
      // The second argument limits the check to firearms, so a knife fails it and a pistol passes.
      Assert.False(NativeHelper.__PED_IS_ARMED(ped, true));

      ped.Weapons.Give(WeaponHash.Pistol, 10, true, true);
      Assert.True(NativeHelper.__PED_IS_ARMED(ped, true));
    }

    [Fact]
    public void SpeedsConvertFromMetresPerSecond()
    {
      // 10 m/s × 3.6 = 36 km/h and 10 × 2.2369 ≈ 22.369 mph, each compared to three decimal
      // places.
      Assert.Equal(36, NativeHelper.__GET_SPEED_AS_KMH(10), 3);
      Assert.Equal(22.369, NativeHelper.__GET_SPEED_AS_MPH(10), 3);
    }

    [Fact]
    public void EveryListedPoliceVehicleModelIsRecognised()
    {
      Game.Reset();
      // The list holds longs; unchecked keeps a hash above int.MaxValue as the same bits in the
      // int that Model stores.
      foreach (long hash in NativeHelper.ALL_POLICE_VEHICLE_MODELS_LIST())
        Assert.True(NativeHelper.__VEHICLE_IS_POLICE_FORCE(World.CreateVehicle(new Model(unchecked((int)hash)), new Vector3())));
      // Model 0 is in no list, so the check must fail.
      Assert.False(NativeHelper.__VEHICLE_IS_POLICE_FORCE(World.CreateVehicle(new Model(0), new Vector3())));
    }

    [Fact]
    public void CopInAreaCountsACopAtExactlyTheDistance()
    {
      Game.Reset();
      Ped[] peds = { PedAt(10, RelationshipGroupHash.CIVMALE) };
      Assert.False(NativeHelper.__IS_COP_PED_IN_AREA(10, Game.Player.Character, peds));

      peds[0].RelationshipGroup = (int)RelationshipGroupHash.COP;
      // The cop stands exactly 10 from the player, so a radius of 10 must include the bound, while
      // 9.99 leaves him out.
      Assert.True(NativeHelper.__IS_COP_PED_IN_AREA(10, Game.Player.Character, peds));
      Assert.False(NativeHelper.__IS_COP_PED_IN_AREA(9.99f, Game.Player.Character, peds));
    }
  }
}
