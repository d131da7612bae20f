/*
 * Slows game time while the player aims, and applies a configured scale on death or arrest, by
 * easing the game's time scale toward a target. Tick runs only when the system is enabled and,
 * unless allowed during missions, outside missions. When more than 10 ms have passed, it picks a
 * target from the player's state, moves timeCurrent one step toward it and writes that value to
 * the game. When the gate closes, isRunning lets time be reset to 1.0 exactly once. The key
 * handlers check the same gate but do nothing.
 */
using System;
using GTA;

namespace RealLifeMod.Systems
{
    internal class System_Reflexe : System
    {
        /// <summary>
        /// Read-only view of the scale last sent to the game.
        /// </summary>
        public float TimeScale => timeCurrent;

        DateTime UpdateTimer;

        /// <summary>
        /// Minimum milliseconds between steps, so the real step rate is also bounded by how often
        /// Tick is called.
        /// </summary>
        int UpdateTime = 10;
        float timeTarget = 1.0f;
        internal float timeCurrent = 1.0f;
        /// <summary>
        /// Step per update: going from 1.0 to a target of 0.5 takes 50 updates, at least about half
        /// a second at 10 ms each.
        /// </summary>
        float increaseRate = 0.01f;
        internal System_Reflexe(Config_Main config) : base(config)
        {
            UpdateTimer = DateTime.Now;
        }
        public override void Tick(EventArgs e)
        {
            if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
                isRunning = true;

                // While the special ability is active, Tick returns before touching the time scale
                // or the timer, leaving the scale as the ability set it.
                if (NativeHelper.IS_SPECIAL_ABILITY_ACTIVE(Game.Player)) return;

                if ((DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds) > UpdateTime)
                {
                    UpdateTimer = DateTime.Now;

                    if (Game.Player.IsAlive && !Game.Player.Character.IsReloading && !NativeHelper.IS_PLAYER_BEING_ARRESTED(Game.Player, false))
                    {
                        if (Game.Player.Character.IsOnFoot)
                        {
                            if (Game.Player.IsAiming && Game.Player.Character.IsShooting)
                            {
                                // Firing snaps time straight back to 1.0 instead of easing, and
                                // leaves timeTarget unchanged, so once firing stops time eases
                                // back toward the previous target.
                                timeCurrent = 1.0f;
                            }
                            else if (Game.Player.IsAiming && NativeHelper.IS_PED_AIMING_FROM_COVER(Game.Player.Character))
                                timeTarget = Config.System_Reflexe_Aiming_On_Cover_Scale;
                            else if (Game.Player.IsAiming && !NativeHelper.IS_PED_AIMING_FROM_COVER(Game.Player.Character))
                                timeTarget = Config.System_Reflexe_Aiming_On_Foot_Scale;
                            else
                                timeTarget = 1.0f;
                        }
                        else if (Game.Player.Character.IsInVehicle())
                        {
                            // In a vehicle, only aiming during a drive-by slows time.
                            if (Game.Player.IsAiming && Game.Player.Character.IsDoingDriveBy)
                                timeTarget = Config.System_Reflexe_Aiming_In_Vehicle_Scale;
                            else
                                timeTarget = 1.0f;
                        }
                        else
                            timeTarget = 1.0f;
                    }
                    else if (Game.Player.IsDead || NativeHelper.IS_PLAYER_BEING_ARRESTED(Game.Player, false))
                    {
                        // Dead or being arrested overrides every aiming case.
                        timeTarget = Config.System_Reflexe_Death_Arrested_Scale;
                    }
                    else
                    {
                        // Reached when the player is reloading while neither dead nor being
                        // arrested, so reloading returns time toward normal.
                        timeTarget = 1.0f;
                    }

                    // Both checks move timeCurrent by at most one step per update in the direction
                    // of timeTarget.
                    if (timeTarget < timeCurrent)
                        timeCurrent -= increaseRate;

                    if (timeTarget > timeCurrent)
                        timeCurrent += increaseRate;

                    // Sent on every update, even when the value is unchanged.
                    NativeHelper.SET_TIME_SCALE(timeCurrent);
                }
            }
            else
            {
                // When the system stops, as when a mission starts, time is set back to normal once,
                // so the game is not left in slow motion.
                if (isRunning)
                {
                    timeCurrent = 1.0f;
                    NativeHelper.SET_TIME_SCALE(timeCurrent);
                }
                isRunning = false;
            }
        }
        /// <summary>
        /// Checks the enable gate but takes no action on key presses.
        /// </summary>
        public override void KeyDown(global::System.Windows.Forms.KeyEventArgs e)
        {
            if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
        public override void KeyUp(global::System.Windows.Forms.KeyEventArgs e)
        {
            if (Config.System_Reflexe_Enabled && (Config.System_Reflexe_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
    }
}
