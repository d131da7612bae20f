/*
 * Checks how the Main script, started in a freshly reset world, reads its settings file and writes
 * it back, how the debug overlay and the Y key behave, and how the mod switch and the mission flag
 * stop its systems. All tests share the static world, the native-call log and the settings file.
 * For that reason, parallel test runs are switched off, and each test begins with Game.Reset or
 * Start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GTA;
using GTA.Native;
using Xunit;
using static RealLifeMod.Tests.Scene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RealLifeMod.Tests
{
  public class MainTests
  {
    /// <summary>
    /// Takes the first argument of every call logged under DrawnText, in call order. If the log
    /// isn't cleared between ticks, the lines of each tick pile up.
    /// </summary>
    static string[] DrawnTexts() => Arguments(DrawnText).Cast<string>().ToArray();

    [Fact]
    public void StartWithoutSettingsFileWritesTheDefaults()
    {
      Game.Reset();
      // The test calls Reset rather than Start, so no settings file is written, and deleting any
      // old one leaves the constructor with none to read.
      File.Delete(SettingsFile);

      // The constructor alone must create the file; no tick is raised.
      new Main();

      XElement settings = XElement.Load(SettingsFile);
      Assert.Equal("true", settings.Element("General_Settings_Mod_Enabled").Value);
      Assert.Equal("KMH", settings.Element("General_Settings_KMH_or_MPH").Value);
      Assert.Equal("300", settings.Element("System_Police_Distance_Without_Cops").Value);
      Assert.Equal("0.1", settings.Element("System_Reflexe_Death_Arrested_Scale").Value);
      Assert.Equal("false", settings.Element("System_Time_Enabled_While_Mission").Value);
    }

    [Fact]
    public void SettingsAreClampedCompletedAndWrittenBackWhole()
    {
      // Each value lies outside its allowed range. The test expects 500 to become 300, 0 to become
      // 0.1, -300 to become -100 and 0 to become 1.
      Start(Set("System_Police_Distance_Without_Cops", 500), Set("System_Reflexe_Aiming_On_Foot_Scale", 0),
        Set("System_Reputation_Trevor_Reputation", -300), Set("System_Felony_Cops_View_Distance", 0));

      XElement settings = XElement.Load(SettingsFile);
      Assert.Equal("300", settings.Element("System_Police_Distance_Without_Cops").Value);
      Assert.Equal("0.1", settings.Element("System_Reflexe_Aiming_On_Foot_Scale").Value);
      Assert.Equal("-100", settings.Element("System_Reputation_Trevor_Reputation").Value);
      Assert.Equal("1", settings.Element("System_Felony_Cops_View_Distance").Value);
      // A setting missing from the file is expected back with its default, here 150.
      Assert.Equal("150", settings.Element("System_Police_Distance_To_Spawn_Cops").Value);
      // The file must hold one element per public property of Config_Main, so every setting is
      // written, not only the four given.
      Assert.Equal(typeof(Config_Main).GetProperties().Length, settings.Elements().Count());
    }

    [Fact]
    public void DebugOverlayDrawsTheStatusOfEachSystemAndTheDriving()
    {
      Main mod = Start(Set("General_Settings_Debug_Enabled", "true"));

      mod.RaiseTick();
      // With no weapon and no car there are nine lines: the version, one line per system in name
      // order, and the time scale. Reaction and Reputation are expected stopped here.
      Assert.Equal(new[] { "Real Life Mod v" + Config_Main.VERSION, "System_Arrest is running", "System_Felony is running",
        "System_Police is running", "System_Reaction is stopped", "System_Reflexe is running", "System_Reputation is stopped",
        "System_Time is running", "TimeScale: 1" }, DrawnTexts());

      Drive(10);
      // Clearing the log drops the first tick's lines, so DrawnTexts sees only the second tick.
      Function.Log.Clear();
      mod.RaiseTick();
      string[] texts = DrawnTexts();
      // In a car the test expects 15 lines: 9 + 2 speed lines + 4 driving flags. Indices 9 to 14
      // are checked here; the first nine are not checked again.
      Assert.Equal(15, texts.Length);
      // 10 m/s is 36 km/h and about 22.37 mph; the pattern 3[56] also accepts a float that lands
      // just under 36.
      Assert.Matches("^Speed: 3[56][.0-9]* KMH$", texts[9]);
      Assert.Matches("^Speed: 22[.0-9]* MPH$", texts[10]);
      // The double space in the pavement line is part of the expected text.
      Assert.Equal(new[] { "Speeding: False", "Driving Hit Vehicle: False", "Driving  on Pavement: False", "Driving Against Traffic: False" }, texts.Skip(11));
    }

    [Fact]
    public void DebugKeyYClearsTheWantedLevelOnlyInDebugMode()
    {
      Main mod = Start(Set("General_Settings_Debug_Enabled", "true"));
      Game.Player.WantedLevel = 2;
      mod.RaiseKeyDown(Keys.Y);
      Assert.Equal(0, Game.Player.WantedLevel);

      // Start with no settings leaves debug off, and the test expects Y to be ignored then.
      mod = Start();
      Game.Player.WantedLevel = 2;
      mod.RaiseKeyDown(Keys.Y);
      Assert.Equal(2, Game.Player.WantedLevel);
    }

    [Fact]
    public void SwitchedOffModDoesNothing()
    {
      // Debug is also on, so the mod switch must override it.
      Main mod = Start(Set("General_Settings_Mod_Enabled", "false"), Set("General_Settings_Debug_Enabled", "true"));
      Game.Player.WantedLevel = 2;

      Run(mod, 50);
      mod.RaiseKeyDown(Keys.Y);
      mod.RaiseKeyUp(Keys.Y);

      // An empty log means no native call at all was made, not even for the overlay or the time
      // scale.
      Assert.Empty(Function.Log);
      Assert.Equal(2, Game.Player.WantedLevel);
    }

    [Fact]
    public void MissionStopsEverySystemButThoseEnabledWhileMission()
    {
      Main mod = Start(Set("General_Settings_Debug_Enabled", "true"), Set("System_Time_Enabled_While_Mission", "true"),
        Set("System_Reputation_Enabled", "true"), Set("System_Reputation_Enabled_While_Mission", "true"));
      Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 10, true, true);
      // MissionFlag answering true puts the game on a mission for every later tick.
      Answer(MissionFlag, true);

      mod.RaiseTick();

      // Skip(1) drops the version line and Take(7) keeps the seven system lines; only the two
      // allowed during a mission may run.
      Assert.Equal(new[] { "System_Arrest is stopped", "System_Felony is stopped", "System_Police is stopped", "System_Reaction is stopped",
        "System_Reflexe is stopped", "System_Reputation is running", "System_Time is running" }, DrawnTexts().Skip(1).Take(7));
    }
  }
}
