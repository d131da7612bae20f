// Stand-in for the game's script host, ScriptHookVDotNet 2, and the world it drives: only the types and
// members the mod uses, as plain in-memory state. A scene is set by writing that state (Game.Player,
// World, Function.Answers), and the mod's effects are read back from it; Game.Reset starts a new scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA
{
  public enum VehicleSeat
  {
    Driver = -1,
    Passenger = 0
  }

  public enum BlipSprite
  {
    PoliceCar,
    PoliceOfficer
  }

  public enum Relationship
  {
  }

  public enum Weather
  {
  }

  public enum Control
  {
  }

  /// <summary>
  /// The host creates the script; RaiseTick and the key methods are the host's part, which the
  /// example program and the tests play.
  /// </summary>
  public abstract class Script
  {
    public int Interval { get; set; }

    public event EventHandler Tick;
    public event KeyEventHandler KeyDown;
    public event KeyEventHandler KeyUp;

    public void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
    public void RaiseKeyDown(Keys key) => KeyDown?.Invoke(this, new KeyEventArgs(key));
    public void RaiseKeyUp(Keys key) => KeyUp?.Invoke(this, new KeyEventArgs(key));
  }

  public static class Game
  {
    public static Player Player { get; set; }

    static Game()
    {
      Reset();
    }

    /// <summary>
    /// An empty world with a living player on foot at the origin, no native answers and nothing shown.
    /// </summary>
    public static void Reset()
    {
      World.Peds.Clear();
      World.Vehicles.Clear();
      World.CurrentDayTime = TimeSpan.Zero;
      Function.Log.Clear();
      Function.Answers.Clear();
      UI.Notifications.Clear();
      UI.Subtitles.Clear();
      Player = new Player(World.CreatePed(new Model(0), new Vector3(0, 0, 0)));
    }
  }

  public sealed class Player
  {
    internal Player(Ped character)
    {
      Character = character;
    }

    public Ped Character { get; }
    public int Handle { get; set; }
    public int WantedLevel { get; set; }
    public bool IsAiming { get; set; }
    public bool IsAlive => Character.IsAlive;
    public bool IsDead => !Character.IsAlive;
  }

  public struct Model
  {
    public Model(int hash)
    {
      Hash = hash;
    }

    public Model(PedHash hash) : this((int)hash)
    {
    }

    public int Hash { get; }

    public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
    public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;
    public override bool Equals(object obj) => obj is Model model && model.Hash == Hash;
    public override int GetHashCode() => Hash;
  }

  public abstract class Entity
  {
    static int lastHandle;

    protected Entity(Model model, Vector3 position)
    {
      Handle = ++lastHandle;
      Model = model;
      Position = position;
    }

    public int Handle { get; }
    public Model Model { get; }
    public Vector3 Position { get; set; }
    public bool IsAlive { get; set; } = true;
    public Blip CurrentBlip { get; private set; }

    public bool IsInRangeOf(Vector3 position, float range) => Position.DistanceTo(position) < range;

    /// <summary>
    /// Hands the entity back to the game to despawn; the stand-in world never despawns anything.
    /// </summary>
    public void MarkAsNoLongerNeeded()
    {
    }

    public Blip AddBlip() => CurrentBlip = new Blip();
  }

  public sealed class Ped : Entity
  {
    internal Ped(Model model, Vector3 position) : base(model, position)
    {
    }

    public Vehicle CurrentVehicle { get; private set; }
    public int RelationshipGroup { get; set; }
    public bool IsHuman { get; set; } = true;
    public bool IsReloading { get; set; }
    public bool IsShooting { get; set; }
    public bool IsDoingDriveBy { get; set; }
    public bool IsPlayer => Game.Player.Character == this;
    public bool IsOnFoot => CurrentVehicle == null;
    public WeaponCollection Weapons { get; } = new WeaponCollection();
    public Tasks Task { get; } = new Tasks();

    public bool IsInVehicle() => CurrentVehicle != null;

    public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
    {
      vehicle.Seats[seat] = this;
      CurrentVehicle = vehicle;
    }
  }

  public sealed class Vehicle : Entity
  {
    internal readonly Dictionary<VehicleSeat, Ped> Seats = new Dictionary<VehicleSeat, Ped>();

    internal Vehicle(Model model, Vector3 position) : base(model, position)
    {
    }

    /// <summary>
    /// Metres per second.
    /// </summary>
    public float Speed { get; set; }

    public Ped GetPedOnSeat(VehicleSeat seat) => Seats.TryGetValue(seat, out Ped ped) ? ped : null;

    /// <summary>
    /// The stand-in world has no streets, so the vehicle stays where it is.
    /// </summary>
    public void PlaceOnNextStreet()
    {
    }
  }

  public sealed class WeaponCollection
  {
    readonly HashSet<WeaponHash> owned = new HashSet<WeaponHash> { WeaponHash.Unarmed };

    internal WeaponCollection()
    {
      Current = new Weapon(this, WeaponHash.Unarmed);
    }

    public Weapon Current { get; private set; }

    public Weapon Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
    {
      owned.Add(hash);
      Weapon weapon = new Weapon(this, hash);
      if (equipNow)
        Current = weapon;
      return weapon;
    }

    internal bool Has(WeaponHash hash) => owned.Contains(hash);
  }

  public sealed class Weapon
  {
    readonly WeaponCollection owner;

    internal Weapon(WeaponCollection owner, WeaponHash hash)
    {
      this.owner = owner;
      Hash = hash;
    }

    public WeaponHash Hash { get; }
    public bool IsPresent => owner.Has(Hash);
  }

  /// <summary>
  /// Records, by name and in order, each task the ped is told to do.
  /// </summary>
  public sealed class Tasks
  {
    public readonly List<string> Given = new List<string>();

    internal Tasks()
    {
    }

    void Add([CallerMemberName] string task = null) => Given.Add(task);

    public void ClearAll() => Add();
    public void ShootAt(Ped target) => Add();
    public void ReactAndFlee(Ped ped) => Add();
    public void FightAgainst(Ped target) => Add();
    public void FleeFrom(Ped ped) => Add();
    public void TurnTo(Entity target) => Add();
    public void LookAt(Entity target) => Add();
    public void CruiseWithVehicle(Vehicle vehicle, float speed, int drivingStyle) => Add();
  }

  public sealed class Blip
  {
    internal Blip()
    {
    }

    public float Scale { get; set; }
    public BlipSprite Sprite { get; set; }
    public bool IsFlashing { get; set; }

    public bool Exists() => true;
  }

  public static class World
  {
    public static readonly List<Ped> Peds = new List<Ped>();
    public static readonly List<Vehicle> Vehicles = new List<Vehicle>();

    public static TimeSpan CurrentDayTime { get; set; }

    public static Ped[] GetNearbyPeds(Ped ped, float radius) => Peds.Where(other => other != ped && other.Position.DistanceTo(ped.Position) <= radius).ToArray();

    public static Ped CreatePed(Model model, Vector3 position)
    {
      Ped ped = new Ped(model, position);
      Peds.Add(ped);
      return ped;
    }

    public static Vehicle CreateVehicle(Model model, Vector3 position)
    {
      Vehicle vehicle = new Vehicle(model, position);
      Vehicles.Add(vehicle);
      return vehicle;
    }
  }

  public static class UI
  {
    public static readonly List<string> Notifications = new List<string>();
    public static readonly List<string> Subtitles = new List<string>();

    public static void Notify(string message, bool blinking) => Notifications.Add(message);
    public static void ShowSubtitle(string message, int duration) => Subtitles.Add(message);
  }
}
