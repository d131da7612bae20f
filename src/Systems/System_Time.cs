/*
 * Keeps the game clock matched to the computer's local time of day while the system is enabled. At
 * most every 100 ms, and only when the game hour or minute differs from local time, Tick pauses
 * the game clock and copies the local time in. When the gate closes, it unpauses the clock.
 */
using System;
using GTA;
using System.Windows.Forms;

namespace RealLifeMod.Systems
{
    internal class System_Time : System
    {
        DateTime UpdateTimer;
        int UpdateTime = 100;
        internal System_Time(Config_Main config) : base(config)
        {
            UpdateTimer = DateTime.Now;
        }

        public override void Tick(EventArgs e)
        {
            if (Config.System_Time_Enabled && (Config.System_Time_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
                isRunning = true;

                // Only hours and minutes are compared, so differing seconds alone do not trigger a
                // copy.
                if ((World.CurrentDayTime.Minutes != DateTime.Now.TimeOfDay.Minutes || World.CurrentDayTime.Hours != DateTime.Now.TimeOfDay.Hours) && (DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds) > UpdateTime)
                {
                    UpdateTimer = DateTime.Now;

                    // Pausing keeps the game from advancing its own clock between copies, so time
                    // moves only by these updates.
                    NativeHelper.PAUSE_CLOCK(true);
                    World.CurrentDayTime = DateTime.Now.TimeOfDay;
                }
            }
            else
            {
                isRunning = false;
                // Called on every tick while the system is off, not only once when it stops.
                NativeHelper.PAUSE_CLOCK(false);
            }
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (Config.System_Time_Enabled && (Config.System_Time_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (Config.System_Time_Enabled && (Config.System_Time_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
    }
}
