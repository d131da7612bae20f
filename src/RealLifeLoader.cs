/*
 * Loads the settings, writes them straight back, and when the mod is enabled builds seven systems
 * that all share that one Config object. The host forwards ticks and key events to this class.
 * Each entry point returns early unless the mod is enabled, and Tick also requires the player to
 * be alive. Tick refreshes the static Main.SurroundingPeds list every 250 ms, before the systems
 * tick in the same frame, so the systems that read that list see fresh data. With debug on, Tick
 * also draws a status line per system and the player's driving state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using RealLifeMod.Systems;
using GTA.Math;

namespace RealLifeMod
{
	class RealLifeLoader
	{
		private Config_Main Config;
		private int UpdateTime = 250;
		/// <summary>
		/// Starts at default(DateTime), so the first alive Tick refreshes the nearby peds at once.
		/// </summary>
		private DateTime UpdateTimer;
		internal System_Arrest _System_Arrest;
		internal System_Felony _System_Felony;
		internal System_Police _System_Police;
		internal System_Reaction _System_Reaction;
		internal System_Reflexe _System_Reflexe;
		internal System_Reputation _System_Reputation;
		internal System_Time _System_Time;
		/// <summary>
		/// Only built when the mod is enabled; the list order is both the tick order and the
		/// on-screen status order.
		/// </summary>
		private List<RealLifeMod.Systems.System> Systems;

		internal RealLifeLoader()
		{
			Config = Config_Main.Load();

			// Saving happens before the enabled flag is checked, so the file is written even when
			// the mod is off.
			Config.Save();

			if (Config.General_Settings_Mod_Enabled)
			{
                Systems = new List<RealLifeMod.Systems.System>();
				
                _System_Arrest = new System_Arrest(Config);
                Systems.Add(_System_Arrest);
                _System_Felony = new System_Felony(Config);
                Systems.Add(_System_Felony);
                _System_Police = new System_Police(Config);
                Systems.Add(_System_Police);
                _System_Reaction = new System_Reaction(Config);
                Systems.Add(_System_Reaction);
                _System_Reflexe = new System_Reflexe(Config);
                Systems.Add(_System_Reflexe);
                _System_Reputation = new System_Reputation(Config);
                Systems.Add(_System_Reputation);
                _System_Time = new System_Time(Config);
                Systems.Add(_System_Time);
			}
		}

		internal void Tick(EventArgs e)
		{
			if (Config.General_Settings_Mod_Enabled)
			{
				if (Game.Player.Character.IsAlive)
				{
					if (DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds > UpdateTime)
					{
						UpdateTimer = DateTime.Now;

						RefreshSurroundingPeds();
					}

					if (Config.General_Settings_Debug_Enabled)
					{
						int counter = 0;

						NativeHelper.__PRINT_TEXT_ON_SCREEN("Real Life Mod v" + Config_Main.VERSION, 0.003f, 0.000f, Fonts.ARIAL, 0.35f, 0, 255, 255, 255, 255);

						foreach (RealLifeMod.Systems.System system in Systems)
						{
							system.Tick(e);

							system.printStatus(0.003f, 0.020f * (counter + 1));

							counter += 1;
						}

						NativeHelper.__PRINT_TEXT_ON_SCREEN("TimeScale: " + _System_Reflexe.timeCurrent, 0.003f, 0.4f, Fonts.ARIAL, 0.30f, 0, 255, 255, 255, 255);

						// The speed and offence lines only appear while the player is driving,
						// since the Felony checks read CurrentVehicle directly.
						if (Game.Player.Character.IsInVehicle() && Game.Player.Character.CurrentVehicle.GetPedOnSeat(VehicleSeat.Driver) == Game.Player.Character)
						{
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Speed: " + NativeHelper.__GET_SPEED_AS_KMH(Game.Player.Character.CurrentVehicle.Speed) + " KMH", 0.003f, 0.44f, Fonts.ARIAL, 0.30f, 0, 255, 255, 255, 255);
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Speed: " + NativeHelper.__GET_SPEED_AS_MPH(Game.Player.Character.CurrentVehicle.Speed) + " MPH", 0.003f, 0.46f, Fonts.ARIAL, 0.30f, 0, 255, 255, 255, 255);

							// These call Felony's checks directly, so they show values even when
							// that system is not running.
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Speeding: " + this._System_Felony.isPlayerSpeeding(), 0.003f, 0.48f, Fonts.ARIAL, 0.30f, 0, 255, 0, 0, 255);
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Driving Hit Vehicle: " + this._System_Felony.isPlayerHitVehicle(), 0.003f, 0.50f, Fonts.ARIAL, 0.30f, 0, 255, 0, 0, 255);
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Driving  on Pavement: " + this._System_Felony.isPlayerDriveOnPavement(), 0.003f, 0.52f, Fonts.ARIAL, 0.30f, 0, 255, 0, 0, 255);
							NativeHelper.__PRINT_TEXT_ON_SCREEN("Driving Against Traffic: " + this._System_Felony.isPlayerDriveAgainstTraffic(), 0.003f, 0.54f, Fonts.ARIAL, 0.30f, 0, 255, 0, 0, 255);
						}
					}
					else
					{
						foreach (RealLifeMod.Systems.System system in Systems)
						{
							system.Tick(e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Like Tick, this does nothing while General_Settings_Mod_Enabled is off.
		/// </summary>
		internal void KeyDown(KeyEventArgs e)
		{
			if (!Config.General_Settings_Mod_Enabled) return;

			if (Config.General_Settings_Debug_Enabled)
			{
				if (e.KeyCode == Keys.Y)
				{
					// The Y key clears the wanted level; the key is still forwarded to every
					// system afterwards.
					Game.Player.WantedLevel = 0;
				}
			}

			foreach (RealLifeMod.Systems.System system in Systems)
			{
				system.KeyDown(e);
			}
		}

		internal void KeyUp(KeyEventArgs e)
		{
			if (!Config.General_Settings_Mod_Enabled) return;

			foreach (RealLifeMod.Systems.System system in Systems)
			{
				system.KeyUp(e);
			}
		}

		private void RefreshSurroundingPeds()
		{
			// Stores peds within 300 units of the player in the shared static list that Felony,
			// Police and Reaction read between refreshes.
			Main.SurroundingPeds = World.GetNearbyPeds(Game.Player.Character, 300.0f);
		}
	}
}
