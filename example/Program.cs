// Plays the game's script host: puts a small scene in the stand-in world, creates the mod as the host
// does, raises its Tick at its Interval for three seconds, forwards the keys named on the command line
// and prints what the mod did. Settings come from RealLifeMod.xml beside this program.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace RealLifeMod.Example
{
  static class Program
  {
    static void Main(string[] args)
    {
      // The player on foot, holding a pistol and aiming; in front of him a civilian man, a civilian
      // woman and a gang member, each in clear sight; no cop near.
      Ped player = Game.Player.Character;
      player.Weapons.Give(WeaponHash.Pistol, 100, true, true);
      Game.Player.IsAiming = true;
      Function.Answers[(Hash)0x0267D00AF114F17A] = true;
      int group = 0;
      foreach (RelationshipGroupHash relationshipGroup in new[] { RelationshipGroupHash.CIVMALE, RelationshipGroupHash.CIVFEMALE, RelationshipGroupHash.AMBIENT_GANG_BALLAS })
        World.CreatePed(new Model(0), new Vector3(4 * ++group, 3, 0)).RelationshipGroup = (int)relationshipGroup;
      int scenePeds = World.Peds.Count;

      Main mod = new Main();
      for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end; Thread.Sleep(mod.Interval))
        mod.RaiseTick();
      foreach (Keys key in args.Select(arg => (Keys)Enum.Parse(typeof(Keys), arg, true)))
      {
        mod.RaiseKeyDown(key);
        mod.RaiseKeyUp(key);
      }

      Console.WriteLine("Text drawn: " + string.Join(" | ", Function.Log.Where(call => call.Hash == (Hash)0x6C188BE134E074AA).Select(call => call.Arguments[0]).Distinct()));
      Console.WriteLine("Notifications: " + string.Join(" | ", UI.Notifications));
      Console.WriteLine("Subtitles: " + string.Join(" | ", UI.Subtitles));
      Console.WriteLine("Wanted level: " + Game.Player.WantedLevel);
      Console.WriteLine("Time scale: " + Function.Log.LastOrDefault(call => call.Hash == (Hash)0x1D408577D440E81E).Arguments?[0]);
      foreach (Ped ped in World.Peds.Take(scenePeds).Skip(1))
        Console.WriteLine("Ped " + (RelationshipGroupHash)ped.RelationshipGroup + " was told: " + string.Join(", ", ped.Task.Given));
      foreach (Ped ped in World.Peds.Skip(scenePeds))
        Console.WriteLine("Created ped of model " + (PedHash)ped.Model.Hash + (ped.IsInVehicle() ? " in a " + (VehicleHash)ped.CurrentVehicle.Model.Hash : "") + ", told: " + string.Join(", ", ped.Task.Given));
      Console.WriteLine("Created vehicles: " + World.Vehicles.Count);
      Console.WriteLine("Game clock: " + World.CurrentDayTime + (Function.Log.LastOrDefault(call => call.Hash == (Hash)0x4055E40BD2DBEC1D).Arguments?[0] is true ? ", paused" : ""));
    }
  }
}
