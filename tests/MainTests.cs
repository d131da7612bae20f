using System;
using System.IO;
using System.Xml.Linq;
using GTA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RealLifeMod.Tests
{
  public class MainTests
  {
    static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config_Main.FILENAME);

    [Fact]
    public void StartWithoutSettingsFileWritesTheDefaults()
    {
      Game.Reset();
      File.Delete(SettingsFile);

      new Main();

      XElement settings = XElement.Load(SettingsFile);
      Assert.Equal("true", settings.Element("General_Settings_Mod_Enabled").Value);
      Assert.Equal("KMH", settings.Element("General_Settings_KMH_or_MPH").Value);
      Assert.Equal("300", settings.Element("System_Police_Distance_Without_Cops").Value);
      Assert.Equal("0.1", settings.Element("System_Reflexe_Death_Arrested_Scale").Value);
      Assert.Equal("false", settings.Element("System_Time_Enabled_While_Mission").Value);
    }
  }
}
