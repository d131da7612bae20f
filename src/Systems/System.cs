/*
 * Provides a common base that holds the shared Config and an isRunning flag, plus the concrete
 * systems built on it. Each Tick first checks the system's enable flag and whether a mission is
 * active, sets isRunning from that, and throttles its work with its own DateTime timers. Felony
 * raises the wanted level when a nearby police ped with a clear view catches the driving player
 * committing an enabled offence. Police spawns a patrol car when no cop is close to an unwanted
 * player. Reaction makes nearby peds respond to an armed player and tracks ped handles in lists so
 * that each ped gets a lasting task only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;

namespace RealLifeMod.Systems
{
	/// <summary>
	/// Subclasses override only the handlers they need; printStatus reports isRunning for the debug
	/// overlay.
	/// </summary>
	abstract class System
	{
		internal Config_Main Config = null;

		private bool _isRunning = false;
		public bool isRunning
		{
			get { return _isRunning; }
			set { _isRunning = value; }
		}

		internal System(Config_Main config)
		{
			Config = config;
		}

		public virtual void Tick(EventArgs e)
		{
		}

		public virtual void KeyDown(KeyEventArgs e)
		{
		}

		public virtual void KeyUp(KeyEventArgs e)
		{
		}

		public virtual void printStatus(float x, float y)
		{
			string status = "";

			if (isRunning)
			{
				// GetType() returns the runtime subclass, so the line reads, for example,
				// "System_Police is running".
				status = this.GetType().Name + " is running";
			}
			else
			{
				status = this.GetType().Name + " is stopped";
			}

			NativeHelper.__PRINT_TEXT_ON_SCREEN(status, x, y, Fonts.ARIAL, 0.25f, 0, 255, 255, 255, 255);
		}
	}

	/// <summary>
	/// Only isRunning changes here; the 10 ms timer is reset but nothing else runs off it.
	/// </summary>
	class System_Arrest : RealLifeMod.Systems.System
	{
		private int UpdateTime = 10;
		private DateTime UpdateTimer;

		internal System_Arrest(Config_Main config) : base(config)
		{
			UpdateTimer = DateTime.Now;
		}

		public override void Tick(EventArgs e)
		{
			// Runs while Reflexe is enabled and either no mission is active or
			// Reflexe_Enabled_While_Mission is on.
			if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
				this.isRunning = true;

				if (DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds > UpdateTime)
				{
					UpdateTimer = DateTime.Now;
				}
			}
			else
				this.isRunning = false;
		}

		public override void KeyDown(KeyEventArgs e)
		{
			if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		public override void KeyUp(KeyEventArgs e)
		{
			if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}
	}

	class System_Felony : RealLifeMod.Systems.System
	{
		private int UpdateTime = 100;
		private DateTime UpdateTimer;
		/// <summary>
		/// A snapshot copy of the shared nearby-ped list, taken only when an offence is detected.
		/// </summary>
		private List<Ped> cops;

		internal System_Felony(Config_Main config) : base(config)
		{
			UpdateTimer = DateTime.Now;
		}

		public override void Tick(EventArgs e)
		{
			if (Config.System_Felony_Enabled && (Config.System_Felony_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
				this.isRunning = true;

				if (DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds > UpdateTime)
				{
					UpdateTimer = DateTime.Now;

					if (Game.Player.IsAlive)
					{
						if (Game.Player.Character.IsInVehicle() && Game.Player.Character.CurrentVehicle.GetPedOnSeat(VehicleSeat.Driver) == Game.Player.Character)
						{
							// Checks stop as soon as the player is wanted, so one sighting moves
							// the level from 0 to 1 and no further until it is cleared.
							if (Game.Player.WantedLevel <= 0)
							{
								// && binds tighter than ||, so each offence only counts when its
								// own setting is on: speeding with Speeding_Enabled off is
								// ignored, while driving on pavement with Pavement_Enabled on
								// still matches.
								if (isPlayerSpeeding() && Config.System_Felony_Speeding_Enabled || isPlayerHitVehicle() && Config.System_Felony_HitVehicle_Enabled || isPlayerDriveOnPavement() && Config.System_Felony_Pavement_Enabled || isPlayerDriveAgainstTraffic() && Config.System_Felony_AgainstTraffic_Enabled)
								{
									cops = Main.SurroundingPeds.ToList();

									if (cops.Count() > 0)
									{
										foreach (Ped ped in cops.ToArray())
										{
											// A ped must both be police and be within the
											// configured view distance, and it must also have a
											// clear line of sight ahead of it to the player.
											if (NativeHelper.__PED_IS_POLICE_FORCE(ped) && ped.IsInRangeOf(Game.Player.Character.Position, Config.System_Felony_Cops_View_Distance))
											{
												if (NativeHelper.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT(ped, Game.Player.Character))
												{
													if (Config.General_Settings_Debug_Enabled)
													{
														if (isPlayerSpeeding())
														{
															if (Config.General_Settings_KMH_or_MPH == SpeedType.KMH) UI.Notify("You have been caugth driving at " + NativeHelper.__GET_SPEED_AS_KMH(Game.Player.Character.CurrentVehicle.Speed) + " KMH", true);
															else UI.Notify("You have been caugth driving at " + NativeHelper.__GET_SPEED_AS_MPH(Game.Player.Character.CurrentVehicle.Speed) + " MPH", true);
														}

														if (isPlayerHitVehicle()) UI.Notify("You have been caugth hitting an other vehicle", true);

														if (isPlayerDriveOnPavement()) UI.Notify("You have been caugth driving on sidewalk/pavement", true);

														if (isPlayerDriveAgainstTraffic()) UI.Notify("You have been caugth driving agains't traffic", true);
													}

													Game.Player.WantedLevel += 1;

													// Only the first cop that sees the offence matters;
													// the return skips the rest of the list.
													return;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
				this.isRunning = false;
		}

		public override void KeyDown(KeyEventArgs e)
		{
			if (Config.System_Felony_Enabled && (Config.System_Felony_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		public override void KeyUp(KeyEventArgs e)
		{
			if (Config.System_Felony_Enabled && (Config.System_Felony_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		/// <summary>
		/// The speed is converted to the unit chosen in the settings before the comparison, and the
		/// limit counts as inclusive: with a limit of 120, exactly 120 KMH counts as speeding.
		/// </summary>
		internal bool isPlayerSpeeding()
		{
			if (Config.General_Settings_KMH_or_MPH == SpeedType.KMH)
				if (NativeHelper.__GET_SPEED_AS_KMH(Game.Player.Character.CurrentVehicle.Speed) >= Config.System_Felony_Speed_Limit)
				{
					return true;
				}

			if (Config.General_Settings_KMH_or_MPH == SpeedType.MPH)
				if (NativeHelper.__GET_SPEED_AS_MPH(Game.Player.Character.CurrentVehicle.Speed) >= Config.System_Felony_Speed_Limit)
				{
					return true;
				}

			return false;
		}

		internal bool isPlayerHitVehicle()
		{
			// A time from 0 to 249 counts as a recent event and negative values never do; the
			// pavement and traffic checks below follow the same rule.
			int time = NativeHelper.GET_TIME_SINCE_PLAYER_HIT_VEHICLE(Game.Player);

			if (time >= 0 && time < 250)
			{
				return true;
			}

			return false;
		}

		internal bool isPlayerDriveOnPavement()
		{
			int time = NativeHelper.GET_TIME_SINCE_PLAYER_DROVE_ON_PAVEMENT(Game.Player);

			if (time >= 0 && time < 250)
			{
				return true;
			}

			return false;
		}

		internal bool isPlayerDriveAgainstTraffic()
		{
			int time = NativeHelper.GET_TIME_SINCE_PLAYER_DROVE_AGAINST_TRAFFIC(Game.Player);

			if (time >= 0 && time < 250)
			{
				return true;
			}

			return false;
		}
	}

	class System_Police : RealLifeMod.Systems.System
	{
		private int UpdateTime = 250;
		/// <summary>
		/// A spawn attempt is made every 2.5 s while the system runs; the attempt may still do
		/// nothing.
		/// </summary>
		private int CopSpawnTime = 2500;
		private int CopBlipsTime = 1000;

		private DateTime UpdateTimer;
		private DateTime CopSpawnTimer;
		private DateTime CopBlipsTimer;

		private List<Ped> spawnedCops;

		private bool playerDied = false;

		internal System_Police(Config_Main config) : base(config)
		{
			UpdateTimer = DateTime.Now;
			CopSpawnTimer = DateTime.Now;
			CopBlipsTimer = DateTime.Now;
			spawnedCops = new List<Ped>();
		}

		public override void Tick(EventArgs e)
		{
			if (Config.System_Police_Enabled && (Config.System_Police_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
				this.isRunning = true;

				if (DateTime.Now.Subtract(CopSpawnTimer).TotalMilliseconds > CopSpawnTime)
				{
					CopSpawnTimer = DateTime.Now;

					SpawnRandomPatrol();
				}
			}
			else
				this.isRunning = false;
		}

		public override void KeyDown(KeyEventArgs e)
		{
			if (Config.System_Police_Enabled && (Config.System_Police_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		public override void KeyUp(KeyEventArgs e)
		{
			if (Config.System_Police_Enabled && (Config.System_Police_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		private void SpawnRandomPatrol()
		{
			// Patrols only appear while the player is not wanted and no cop is already within
			// Distance_Without_Cops among the cached nearby peds.
			if (Game.Player.WantedLevel == 0)
			{
				float distance = Config.System_Police_Distance_Without_Cops;

				if (!NativeHelper.__IS_COP_PED_IN_AREA(distance, Game.Player.Character, Main.SurroundingPeds))
				{
					// The spawn point is a random spot Distance_To_Spawn_Cops away from the
					// player; each cop model and car model is picked at random.
					Ped cop1 = World.CreatePed(NativeHelper.__GET_RANDOM_PED_COP_MODEL(), Game.Player.Character.Position.Around(Config.System_Police_Distance_To_Spawn_Cops));
					spawnedCops.Add(cop1);

					if (cop1 != null)
					{
						// Hands the ped back to the game so it can be cleaned up like ambient
						// traffic; the vehicle and second cop get the same treatment.
						cop1.MarkAsNoLongerNeeded();

						if (Config.General_Settings_Debug_Enabled)
						{
							UI.ShowSubtitle("Spawning a cop around!", 750);

							Blip blip1 = cop1.AddBlip();
							blip1.Scale = 0.45f;
							blip1.Sprite = BlipSprite.PoliceOfficer;
						}

						NativeHelper.SET_PED_AS_COP(cop1, true);
						cop1.Weapons.Give(WeaponHash.CombatPistol, 60, true, true);

						Vehicle vehicle = World.CreateVehicle(NativeHelper.__GET_RANDOM_VEHICLE_COP_MODEL(), cop1.Position.Around(10));

						if (vehicle != null)
						{
							vehicle.MarkAsNoLongerNeeded();

							cop1.SetIntoVehicle(vehicle, VehicleSeat.Driver);

							// Next(0, 100) yields 0 to 99, and only 51 to 99 pass, so a passenger
							// cop is added in 49 of 100 cases.
							if (new Random().Next(0, 100) > 50)
							{
								Ped cop2 = World.CreatePed(NativeHelper.__GET_RANDOM_PED_COP_MODEL(), cop1.Position.Around(5));

								if (cop2 != null)
								{
									cop2.MarkAsNoLongerNeeded();

									if (Config.General_Settings_Debug_Enabled)
									{
										Blip blip2 = cop2.AddBlip();
										blip2.Scale = 0.45f;
										blip2.Sprite = BlipSprite.PoliceOfficer;
									}

									NativeHelper.SET_PED_AS_COP(cop2, true);
									cop2.Weapons.Give(WeaponHash.CombatPistol, 60, true, true);

									cop2.SetIntoVehicle(vehicle, VehicleSeat.Passenger);
								}
							}

							// The car is moved to a street only after both cops are seated, so
							// they move with it; the driver then cruises at speed 15.
							vehicle.PlaceOnNextStreet();

							cop1.Task.CruiseWithVehicle(vehicle, 15f, 786603);
						}
					}
				}
			}
		}

		private void DespawnPatrols()
		{
		}

		/// <summary>
		/// Adds a flashing police-car blip to each police ped in range that lacks a live blip, so
		/// repeated calls do not stack blips.
		/// </summary>
		private void SetBlipToAllCopsVehicle()
		{
			Ped[] peds = World.GetNearbyPeds(Game.Player.Character, Config.System_Police_Distance_Without_Cops);

			foreach (Ped ped in peds)
			{
				if (NativeHelper.__PED_IS_POLICE_FORCE(ped))
				{
					if (ped.CurrentBlip == null || !ped.CurrentBlip.Exists())
					{
						Blip blip = ped.AddBlip();
						blip.Scale = 0.5f;
						blip.IsFlashing = true;
						blip.Sprite = BlipSprite.PoliceCar;
					}
				}
			}
		}
	}

	class System_Reaction : RealLifeMod.Systems.System
	{
		private int RefreshListTime = 250;
		private int UpdateTime = 100;
		private int TaskedReactTime = 1000;

		private DateTime RefreshListTimer;
		private DateTime UpdateTimer;
		/// <summary>
		/// Not set in the constructor, so the first run's TaskedReact pass fires at once.
		/// </summary>
		private DateTime TaskedReactTimer;

		/// <summary>
		/// Peds holds the latest nearby query, LastPeds accumulates peds by handle, TaskedPeds
		/// holds handles already given a lasting reaction, and LookAtTaskedPeds holds handles
		/// already made to turn and look.
		/// </summary>
		private Ped[] Peds;
		private List<Ped> LastPeds;
		private List<int> TaskedPeds;
		private List<int> LookAtTaskedPeds;

		internal System_Reaction(Config_Main config) : base(config)
		{
			RefreshListTimer = DateTime.Now;
			UpdateTimer = DateTime.Now;

			Peds = new Ped[] { };
			LastPeds = new List<Ped>();
			TaskedPeds = new List<int>();
			LookAtTaskedPeds = new List<int>();
		}

		public override void Tick(EventArgs e)
		{
			if (Config.System_Reaction_Enabled && (Config.System_Reaction_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
				// Peds react only to an armed, unwanted, living player; when this fails, isRunning
				// keeps its previous value.
				if (NativeHelper.__PED_IS_ARMED(Game.Player.Character, true) && Game.Player.WantedLevel <= 0 && Game.Player.IsAlive)
				{
					this.isRunning = true;

					if (DateTime.Now.Subtract(RefreshListTimer).TotalMilliseconds > RefreshListTime)
					{
						RefreshListTimer = DateTime.Now;

						RefreshList();
					}

					if (DateTime.Now.Subtract(TaskedReactTimer).TotalMilliseconds > TaskedReactTime)
					{
						TaskedReactTimer = DateTime.Now;

						// Tasked peds only get their line of speech repeated, at most once per
						// second.
						foreach (Ped ped in LastPeds)
						{
							if (!ped.IsPlayer && TaskedPeds.Contains(ped.Handle))
								TaskedReact(ped);
						}
					}

					if (DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds > UpdateTime)
					{
						UpdateTimer = DateTime.Now;

						// Every 100 ms, the peds that have not reacted yet are checked again.
						foreach (Ped ped in LastPeds)
						{
							if (!ped.IsPlayer && !TaskedPeds.Contains(ped.Handle))
								PedReact(ped);
						}
					}
				}
			}
			else
				this.isRunning = false;
		}

		public override void KeyDown(KeyEventArgs e)
		{
			if (Config.System_Reaction_Enabled && (Config.System_Reaction_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		public override void KeyUp(KeyEventArgs e)
		{
			if (Config.System_Reaction_Enabled && (Config.System_Reaction_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
			{
			}
		}

		/// <summary>
		/// Merges the previous query into LastPeds, keyed by handle; the new query is taken at the
		/// end. So a newly nearby ped joins LastPeds on the next refresh, 250 ms later. Entries are
		/// replaced by handle but never removed here.
		/// </summary>
		private void RefreshList()
		{
			if (Main.SurroundingPeds != null)
			{
				if (Main.SurroundingPeds.Count() > 0)
				{
					// ToDictionary needs unique handles, which holds because LastPeds is always
					// rebuilt from dictionary values.
					var ped_buffer = LastPeds.ToDictionary(p => p.Handle);

					foreach (Ped ped in Peds)
						ped_buffer[ped.Handle] = ped;

					LastPeds = ped_buffer.Values.ToList();
				}
			}

			foreach (Ped ped in LastPeds.ToArray())
			{
				// A ped that has died or moved past the look-at distance is dropped from
				// TaskedPeds and can react again later.
				if (!ped.IsAlive || ped.Position.DistanceTo(Game.Player.Character.Position) > Config.System_Reaction_Min_Distance_LookAt)
				{
					TaskedPeds.Remove(ped.Handle);
				}
			}

			// A handle that is in both lists is kept only in TaskedPeds.
			foreach (int key in LookAtTaskedPeds.ToArray())
			{
				if (TaskedPeds.Contains(key))
				{
					LookAtTaskedPeds.Remove(key);
				}
			}

			Peds = World.GetNearbyPeds(Game.Player.Character, Config.System_Reaction_Min_Distance_LookAt);
		}

		private void PedReact(Ped ped)
		{
			PedReactions reaction = NativeHelper.__GET_PED_REACTION(ped);

			// Nothing happens while the player is in a vehicle or the ped is not human.
			if (!Game.Player.Character.IsInVehicle() && ped.IsHuman)
			{
				bool lookAt = false;
				bool task = false;

				if (!ped.IsInVehicle())
				{
					if (!NativeHelper.__PED_IS_POLICE_FORCE(ped) && ped.IsInRangeOf(Game.Player.Character.Position, Config.System_Reaction_Min_Distance_LookAt) && NativeHelper.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT(ped, Game.Player.Character))
					{
						lookAt = true;
					}

					if (ped.IsInRangeOf(Game.Player.Character.Position, Config.System_Reaction_Min_Distance_React) && NativeHelper.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT(ped, Game.Player.Character))
					{
						task = true;
					}
				}
				else
				{
					// A ped inside a vehicle reacts on line of sight alone; no distance is checked
					// and it never gets the look-at task.
					if (NativeHelper.HAS_ENTITY_CLEAR_LOS_TO_ENTITY_IN_FRONT(ped, Game.Player.Character))
					{
						task = true;
					}
				}

				if (lookAt)
				{
					if (!LookAtTaskedPeds.Contains(ped.Handle) && ped.Model != new Model(PedHash.Mexboss02GMY) && !NativeHelper.__PED_IS_POLICE_FORCE(ped))
					{
						ped.Task.TurnTo(Game.Player.Character);
						ped.Task.LookAt(Game.Player.Character);
						LookAtTaskedPeds.Add(ped.Handle);
					}
				}

				if (task)
				{
					// This model is marked as tasked without being given a task, so PedReact skips
					// it from then on.
					if (ped.Model == new Model(PedHash.Mexboss02GMY))
					{
						TaskedPeds.Add(ped.Handle);
					}
					else
					{
						switch (reaction)
						{
							// No handle is stored here; the wanted level it sets stops Tick's
							// reaction checks until it is cleared.
							case PedReactions.ARREST:
								if (Game.Player.WantedLevel < 1)
									Game.Player.WantedLevel = 1;
								break;
							case PedReactions.ATTACK:
								ped.Task.ClearAll();
								ped.Task.ShootAt(Game.Player.Character);
								NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Fuck_You", "Speech_Params_Force");
								// Storing the handle stops PedReact from re-tasking this ped; the
								// other reactions below do the same.
								TaskedPeds.Add(ped.Handle);
								break;
							case PedReactions.PANIC:
								ped.Task.ClearAll();
								ped.Task.ReactAndFlee(Game.Player.Character);
								NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Frightened_High", "Speech_Params_Force_Shouted_Critical");
								TaskedPeds.Add(ped.Handle);
								break;
							case PedReactions.PISSED:
								ped.Task.ClearAll();
								ped.Task.FightAgainst(Game.Player.Character);
								NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Insult_High", "Speech_Params_Force");
								TaskedPeds.Add(ped.Handle);
								break;
							case PedReactions.SCARED:
								ped.Task.ClearAll();
								ped.Task.FleeFrom(Game.Player.Character);
								NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Frightened_High", "Speech_Params_Force_Shouted_Critical");
								TaskedPeds.Add(ped.Handle);
								break;
							case PedReactions.IGNORE:
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the reaction again and only plays speech without assigning a new task; SCARED uses
		/// the medium frightened line here rather than the high one.
		/// </summary>
		private void TaskedReact(Ped ped)
		{
			PedReactions reaction = NativeHelper.__GET_PED_REACTION(ped);

			switch (reaction)
			{
				case PedReactions.ARREST:
					break;
				case PedReactions.ATTACK:
					NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Fuck_You", "Speech_Params_Force");
					break;
				case PedReactions.PANIC:
					NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Frightened_High", "Speech_Params_Force_Shouted_Critical");
					break;
				case PedReactions.PISSED:
					NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Insult_High", "Speech_Params_Force");
					break;
				case PedReactions.SCARED:
					NativeHelper._PLAY_AMBIENT_SPEECH1(ped, "Generic_Frightened_Med", "Speech_Params_Force_Shouted_Critical");
					break;
				case PedReactions.IGNORE:
					break;
			}
		}
	}
}
