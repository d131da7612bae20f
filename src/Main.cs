/*
 * Script entry point that creates one RealLifeLoader and passes each tick, key-down and key-up
 * event to it unchanged.
 */
using System;
using System.Windows.Forms;

using GTA;
using GTA.Math;
using GTA.Native;

namespace RealLifeMod
{
  public class Main : Script
  {
    RealLifeLoader Loader;

    internal static Ped[] SurroundingPeds;

    public Main()
    {
      Loader = new RealLifeLoader();

      // Tick is requested about every 10 milliseconds. Loader is created before the handlers are
      // attached, so no event reaches a null Loader.
      Interval = 10;
      Tick += Main_Tick;
      KeyDown += Main_KeyDown;
      KeyUp += Main_KeyUp;
    }

    private void Main_Tick(object sender, EventArgs e)
    {
      Loader.Tick(e);
    }

    private void Main_KeyDown(object sender, KeyEventArgs e)
    {
      Loader.KeyDown(e);
    }

    private void Main_KeyUp(object sender, KeyEventArgs e)
    {
      Loader.KeyUp(e);
    }
  }
}
