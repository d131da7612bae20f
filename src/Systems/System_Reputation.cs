/*
 * Tracks whether the reputation system is active. Tick sets isRunning from the enable setting and,
 * unless the system is allowed during missions, from the mission flag. It also restarts a timer
 * each time more than 10 ms have passed; the key handlers check the same gate and do nothing.
 */
using System;
using GTA;
using GTA.Native;
using System.Windows.Forms;

namespace RealLifeMod.Systems
{
    internal class System_Reputation : System
    {
        DateTime UpdateTimer;

        int UpdateTime = 10;
        /// <summary>
        /// One value per character, each set to 0 in the constructor.
        /// </summary>
        float FranklinReputation;
        float MichealReputation;
        float TrevorReputation;
        internal System_Reputation(Config_Main config) : base(config)
        {
            UpdateTimer = DateTime.Now;

            FranklinReputation = 0.0f;
            MichealReputation = 0.0f;
            TrevorReputation = 0.0f;
        }
        public override void Tick(EventArgs e)
        {
            if (Config.System_Reputation_Enabled && (Config.System_Reputation_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
                isRunning = true;

                // Only restarts the timer; no other work is tied to it here.
                if ((DateTime.Now.Subtract(UpdateTimer).TotalMilliseconds) > UpdateTime)
                {
                    UpdateTimer = DateTime.Now;
                }
            }
            else
                isRunning = false;
        }

        /// <summary>
        /// Same enable and mission gate as Tick, with an empty body.
        /// </summary>
        public override void KeyDown(KeyEventArgs e)
        {
            if (Config.System_Reputation_Enabled && (Config.System_Reputation_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (Config.System_Reputation_Enabled && (Config.System_Reputation_Enabled_While_Mission || !NativeHelper.GET_MISSION_FLAG()))
            {
            }
        }
    }
}
