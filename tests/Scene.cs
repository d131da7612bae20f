using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GTA;
using GTA.Math;
using GTA.Native;

namespace RealLifeMod.Tests
{
  /// <summary>
  /// Sets scenes in the stand-in world and starts the mod in them as the host does.
  /// </summary>
  static class Scene
  {
    internal const ulong ClearSightInFront = 0x0267D00AF114F17A, TimeSinceHitVehicle = 0x5D35ECF3A81A0EE0,
      TimeSincePavement = 0xD559D2BE9E37853B, TimeSinceAgainstTraffic = 0xDB89591E290D9182, MissionFlag = 0xA33CDCCDA663159E,
      AimingFromCover = 0x3998B1276A3300E5, SpecialAbility = 0x3E5F7FC85D854E15, BeingArrested = 0x388A47C51ABDAC8E,
      SetTimeScale = 0x1D408577D440E81E, PauseClock = 0x4055E40BD2DBEC1D, DrawnText = 0x6C188BE134E074AA, Speech = 0x8E04FEDD28D42462;

    internal static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config_Main.FILENAME);

    /// <summary>
    /// A new world and a RealLifeMod.xml holding only the given settings, then the mod started.
    /// </summary>
    internal static Main Start(params string[] settings)
    {
      Game.Reset();
      File.WriteAllText(SettingsFile, "<Config_Main>" + string.Concat(settings) + "</Config_Main>");
      return new Main();
    }

    internal static string Set(string name, object value) => "<" + name + ">" + value + "</" + name + ">";

    /// <summary>
    /// Raises the mod's Tick at its Interval for the given time.
    /// </summary>
    internal static void Run(Main mod, int milliseconds)
    {
      for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(mod.Interval))
        mod.RaiseTick();
    }

    internal static void Answer(ulong hash, object value) => Function.Answers[(Hash)hash] = value;

    internal static List<object> Arguments(ulong hash) => Function.Log.Where(call => call.Hash == (Hash)hash).Select(call => call.Arguments[0]).ToList();

    internal static Ped PedAt(float x, RelationshipGroupHash group)
    {
      Ped ped = World.CreatePed(new Model(0), new Vector3(x, 0, 0));
      ped.RelationshipGroup = (int)group;
      return ped;
    }

    /// <summary>
    /// The player at the wheel of a car at the given speed in m/s, with no collision, pavement or
    /// wrong-way driving ever recorded.
    /// </summary>
    internal static Vehicle Drive(float speed)
    {
      Vehicle car = World.CreateVehicle(new Model(0), Game.Player.Character.Position);
      car.Speed = speed;
      Game.Player.Character.SetIntoVehicle(car, VehicleSeat.Driver);
      foreach (ulong hash in new[] { TimeSinceHitVehicle, TimeSincePavement, TimeSinceAgainstTraffic })
        Answer(hash, -1);
      return car;
    }
  }
}
