/*
 * Holds the mod's settings as one object that XmlSerializer writes to and reads from an XML file,
 * whose path is built from the app domain's base directory, FOLDER and FILENAME. Load returns the
 * stored settings, or builds a default instance and saves it at once when the file is missing, so
 * the file exists after the first call. The constructor sets defaults through the public setters.
 * Most numeric setters clamp their input into a fixed range, so a value is held in range whether
 * code or the XML file supplies it.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;

namespace RealLifeMod
{
  public class Config_Main
  {
    /// <summary>
    /// Read from the executing assembly's metadata once, when the type initializes; as a static
    /// member it is never written to or read from the XML file.
    /// </summary>
    public static Version VERSION = Assembly.GetExecutingAssembly().GetName().Version;

    public static readonly string FOLDER = "";
    public static readonly string DLLFILENAME = "RealLifeMod.dll";
    public static readonly string EXEFILENAME = "RealLifeModManager.exe";
    public static readonly string FILENAME = "RealLifeMod.xml";

    /// <summary>
    /// Shared serializer used by Load; Save builds its own for the same type, so both read and
    /// write the same element layout.
    /// </summary>
    static XmlSerializer xs = new XmlSerializer(typeof(Config_Main));
    
    /// <summary>
    /// Defaults go through the property setters, so their clamps apply. XmlSerializer runs this
    /// constructor before it assigns values from the file, so any element missing from the file
    /// keeps the default set here.
    /// </summary>
    public Config_Main()
    {
      General_Settings_Mod_Enabled = true;
      General_Settings_Debug_Enabled = false;
      General_Settings_KMH_or_MPH = SpeedType.KMH;
      System_Police_Enabled = true;
      System_Police_Enabled_While_Mission = false;
      // 300 is this property's upper clamp limit, so the default is the largest value allowed.
      System_Police_Distance_Without_Cops = 300;
      // 150 lies inside the 100–300 range and is stored unchanged.
      System_Police_Distance_To_Spawn_Cops = 150;
      System_Reaction_Enabled = true;
      System_Reaction_Enabled_While_Mission = false;
      System_Reaction_Min_Distance_LookAt = 20;
      System_Reaction_Min_Distance_React = 15;
      System_Reputation_Enabled = false;
      System_Reputation_Enabled_While_Mission = false;
      System_Reputation_Franklin_Reputation = 0;
      System_Reputation_Michael_Reputation = 0;
      System_Reputation_Trevor_Reputation = 0;
      System_Felony_Enabled = true;
      System_Felony_Enabled_While_Mission = false;
      System_Felony_Cops_View_Distance = 35;
      System_Felony_Speed_Limit = 100;
      System_Felony_Speeding_Enabled = true;
      System_Felony_HitVehicle_Enabled = true;
      System_Felony_Pavement_Enabled = true;
      System_Felony_AgainstTraffic_Enabled = true;
      System_Reflexe_Enabled = true;
      System_Reflexe_Enabled_While_Mission = false;
      System_Reflexe_Aiming_On_Foot_Scale = 0.65f;
      System_Reflexe_Aiming_On_Cover_Scale = 0.6f;
      System_Reflexe_Aiming_In_Vehicle_Scale = 0.6f;
      // Each of these scale defaults lies within the 0.1–1 clamp; 0.1 is the lowest value the
      // setter accepts.
      System_Reflexe_Death_Arrested_Scale = 0.1f;
      System_Time_Enabled = true;
      System_Time_Enabled_While_Mission = false;
    }

    private bool _General_Settings_Mod_Enabled;
    public bool General_Settings_Mod_Enabled
    {
      get { return _General_Settings_Mod_Enabled; }
      set { _General_Settings_Mod_Enabled = value; }
    }

    private bool _General_Settings_Debug_Enabled;
    public bool General_Settings_Debug_Enabled
    {
      get { return _General_Settings_Debug_Enabled; }
      set { _General_Settings_Debug_Enabled = value; }
    }

    private SpeedType _General_Settings_KMH_or_MPH;
    public SpeedType General_Settings_KMH_or_MPH
    {
      get { return _General_Settings_KMH_or_MPH; }
      set { _General_Settings_KMH_or_MPH = value; }
    }


    private bool _System_Police_Enabled;
    public bool System_Police_Enabled
    {
      get { return _System_Police_Enabled; }
      set { _System_Police_Enabled = value; }
    }

    private bool _System_Police_Enabled_While_Mission;
    public bool System_Police_Enabled_While_Mission
    {
      get { return _System_Police_Enabled_While_Mission; }
      set { _System_Police_Enabled_While_Mission = value; }
    }

    private int _System_Police_Distance_Without_Cops;
    public int System_Police_Distance_Without_Cops
    {
      get { return _System_Police_Distance_Without_Cops; }
      set
      {
        // Clamps to 100–300: setting 50 stores 100 and 450 stores 300. The same applies to values
        // read by Load.
        if (value < 100)
          value = 100;
        if (value > 300)
          value = 300;
        _System_Police_Distance_Without_Cops = value;
      }
    }

    private int _System_Police_Distance_To_Spawn_Cops;
    public int System_Police_Distance_To_Spawn_Cops
    {
      get { return _System_Police_Distance_To_Spawn_Cops; }
      set
      {
        // Same 100–300 range as System_Police_Distance_Without_Cops; the two are clamped
        // separately, and neither setter checks the other.
        if (value < 100)
          value = 100;
        if (value > 300)
          value = 300;
        _System_Police_Distance_To_Spawn_Cops = value;
      }
    }

    private int _System_Police_Distance_To_Despawn_Cops;
    public int System_Police_Distance_To_Despawn_Cops
    {
      get { return _System_Police_Distance_To_Despawn_Cops; }
      set
      {
        if (value < 0)
          value = 0;
        if (value > 0)
          value = 0;
        _System_Police_Distance_To_Despawn_Cops = value;
      }
    }

    
    private bool _System_Reaction_Enabled;
    public bool System_Reaction_Enabled
    {
      get { return _System_Reaction_Enabled; }
      set { _System_Reaction_Enabled = value; }
    }

    private bool _System_Reaction_Enabled_While_Mission;
    public bool System_Reaction_Enabled_While_Mission
    {
      get { return _System_Reaction_Enabled_While_Mission; }
      set { _System_Reaction_Enabled_While_Mission = value; }
    }

    private int _System_Reaction_Min_Distance_LookAt;
    public int System_Reaction_Min_Distance_LookAt
    {
      get { return _System_Reaction_Min_Distance_LookAt; }
      set
      {
        // Clamps to 1–100, so 0 or any negative value becomes 1.
        if (value < 1)
          value = 1;
        if (value > 100)
          value = 100;
        _System_Reaction_Min_Distance_LookAt = value;
      }
    }

    private int _System_Reaction_Min_Distance_React;
    public int System_Reaction_Min_Distance_React
    {
      get { return _System_Reaction_Min_Distance_React; }
      set
      {
        // Same 1–100 clamp as System_Reaction_Min_Distance_LookAt, applied separately.
        if (value < 1)
          value = 1;
        if (value > 100)
          value = 100;
        _System_Reaction_Min_Distance_React = value;
      }
    }


    private bool _System_Reputation_Enabled;
    public bool System_Reputation_Enabled
    {
      get { return _System_Reputation_Enabled; }
      set { _System_Reputation_Enabled = value; }
    }

    private bool _System_Reputation_Enabled_While_Mission;
    public bool System_Reputation_Enabled_While_Mission
    {
      get { return _System_Reputation_Enabled_While_Mission; }
      set { _System_Reputation_Enabled_While_Mission = value; }
    }

    private int _System_Reputation_Franklin_Reputation;
    public int System_Reputation_Franklin_Reputation
    {
      get { return _System_Reputation_Franklin_Reputation; }
      set 
      {
        // Clamps to −100..100: 150 stores 100 and −250 stores −100. The two checks cannot both
        // fire, so their order does not matter.
        if (value > 100)
          value = 100;
        if (value < -100)
          value = -100;
        _System_Reputation_Franklin_Reputation = value;
      }
    }


    private int _System_Reputation_Michael_Reputation;
    public int System_Reputation_Michael_Reputation
    {
      get { return _System_Reputation_Michael_Reputation; }
      set
      {
        // Same −100..100 clamp as the Franklin value.
        if (value > 100)
          value = 100;
        if (value < -100)
          value = -100;
        _System_Reputation_Michael_Reputation = value;
      }
    }

    private int _System_Reputation_Trevor_Reputation;
    public int System_Reputation_Trevor_Reputation
    {
      get { return _System_Reputation_Trevor_Reputation; }
      set
      {
        // Same −100..100 clamp as the Franklin value.
        if (value > 100)
          value = 100;
        if (value < -100)
          value = -100;
        _System_Reputation_Trevor_Reputation = value;
      }
    }

    private bool _System_Felony_Enabled;
    public bool System_Felony_Enabled
    {
      get { return _System_Felony_Enabled; }
      set { _System_Felony_Enabled = value; }
    }

    private bool _System_Felony_Enabled_While_Mission;
    public bool System_Felony_Enabled_While_Mission
    {
      get { return _System_Felony_Enabled_While_Mission; }
      set { _System_Felony_Enabled_While_Mission = value; }
    }

    private int _System_Felony_Cops_View_Distance;
    public int System_Felony_Cops_View_Distance
    {
      get { return _System_Felony_Cops_View_Distance; }
      set
      {
        // Clamps to 1–100, so a value of 0 stores 1.
        if (value < 1)
          value = 1;
        if (value > 100)
          value = 100;
        _System_Felony_Cops_View_Distance = value;
      }
    }

    private int _System_Felony_Speed_Limit;
    public int System_Felony_Speed_Limit
    {
      get { return _System_Felony_Speed_Limit; }
      set
      {
        // Clamps to 1–200: 250 stores 200 and 0 stores 1.
        if (value < 1)
          value = 1;
        if (value > 200)
          value = 200;
        _System_Felony_Speed_Limit = value;
      }
    }

    private bool _System_Felony_Speeding_Enabled;
    public bool System_Felony_Speeding_Enabled
    {
      get { return _System_Felony_Speeding_Enabled; }
      set { _System_Felony_Speeding_Enabled = value; }
    }

    private bool _System_Felony_HitVehicle_Enabled;
    public bool System_Felony_HitVehicle_Enabled
    {
      get { return _System_Felony_HitVehicle_Enabled; }
      set { _System_Felony_HitVehicle_Enabled = value; }
    }

    private bool _System_Felony_Pavement_Enabled;
    public bool System_Felony_Pavement_Enabled
    {
      get { return _System_Felony_Pavement_Enabled; }
      set { _System_Felony_Pavement_Enabled = value; }
    }

    private bool _System_Felony_AgainstTraffic_Enabled;
    public bool System_Felony_AgainstTraffic_Enabled
    {
      get { return _System_Felony_AgainstTraffic_Enabled; }
      set { _System_Felony_AgainstTraffic_Enabled = value; }
    }

    private bool _System_Reflexe_Enabled;
    public bool System_Reflexe_Enabled
    {
      get { return _System_Reflexe_Enabled; }
      set { _System_Reflexe_Enabled = value; }
    }

    private bool _System_Reflexe_Enabled_While_Mission;
    public bool System_Reflexe_Enabled_While_Mission
    {
      get { return _System_Reflexe_Enabled_While_Mission; }
      set { _System_Reflexe_Enabled_While_Mission = value; }
    }

    private float _System_Reflexe_Aiming_On_Foot_Scale;
    public float System_Reflexe_Aiming_On_Foot_Scale
    {
      get { return _System_Reflexe_Aiming_On_Foot_Scale; }
      set
      {
        // Clamps to 0.1–1: 0.05 stores 0.1 and 1.5 stores 1. A NaN fails both comparisons and is
        // stored as it is.
        if (value < 0.1f)
          value = 0.1f;
        if (value > 1f)
          value = 1f;
        _System_Reflexe_Aiming_On_Foot_Scale = value;
      }
    }

    private float _System_Reflexe_Aiming_On_Cover_Scale;
    public float System_Reflexe_Aiming_On_Cover_Scale
    {
      get { return _System_Reflexe_Aiming_On_Cover_Scale; }
      set
      {
        // Same 0.1–1 clamp as the on-foot scale.
        if (value < 0.1f)
          value = 0.1f;
        if (value > 1f)
          value = 1f;
        _System_Reflexe_Aiming_On_Cover_Scale = value;
      }
    }

    private float _System_Reflexe_Aiming_In_Vehicle_Scale;
    public float System_Reflexe_Aiming_In_Vehicle_Scale
    {
      get { return _System_Reflexe_Aiming_In_Vehicle_Scale; }
      set
      {
        // Same 0.1–1 clamp as the on-foot scale.
        if (value < 0.1f)
          value = 0.1f;
        if (value > 1f)
          value = 1f;
        _System_Reflexe_Aiming_In_Vehicle_Scale = value;
      }
    }

    private float _System_Reflexe_Death_Arrested_Scale;
    public float System_Reflexe_Death_Arrested_Scale
    {
      get { return _System_Reflexe_Death_Arrested_Scale; }
      set
      {
        // Same 0.1–1 clamp; the constructor's default of 0.1 sits on the lower bound.
        if (value < 0.1f)
          value = 0.1f;
        if (value > 1f)
          value = 1f;
        _System_Reflexe_Death_Arrested_Scale = value;
      }
    }

    private bool _System_Time_Enabled;
    public bool System_Time_Enabled
    {
      get { return _System_Time_Enabled; }
      set { _System_Time_Enabled = value; }
    }

    private bool _System_Time_Enabled_While_Mission;
    public bool System_Time_Enabled_While_Mission
    {
      get { return _System_Time_Enabled_While_Mission; }
      set { _System_Time_Enabled_While_Mission = value; }
    }


    /// <summary>
    /// Writes every public read/write property of this instance as XML. StreamWriter creates the
    /// file or overwrites an existing one, and I/O or serialization exceptions reach the caller.
    /// </summary>
    public void Save()
    {
      // Built exactly as in Load; if the two ever build different paths, Load will not find the
      // file that Save wrote.
      string executableLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FOLDER);
      string fullFilePath = Path.Combine(executableLocation, FILENAME);
      
      XmlSerializer writer = new XmlSerializer(typeof(Config_Main));
      // The using block disposes the writer even when Serialize throws.
      using(TextWriter writeFileStream = new StreamWriter(fullFilePath))
      {
        writer.Serialize(writeFileStream, this);
        writeFileStream.Close();
      }
    }

    /// <summary>
    /// Returns settings from the file when it exists, otherwise a fresh default instance that is
    /// saved first. A malformed file makes Deserialize throw, and nothing here catches it.
    /// </summary>
    public static Config_Main Load()
    {
      string executableLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FOLDER);
      string fullFilePath = Path.Combine(executableLocation, FILENAME);

      if (File.Exists(fullFilePath))
      {
        Config_Main config;
        using (StreamReader readStream = new StreamReader(fullFilePath))
        {
          // Deserialize builds a new instance through the constructor, then assigns each element
          // through its setter, so out-of-range numbers in an edited file are clamped; for
          // example, a speed limit of 500 loads as 200.
          config = (Config_Main)xs.Deserialize(readStream);
          readStream.Close();
        }
        return config;
      }
      else
      {
        Config_Main config = new Config_Main();
        // Saving before returning writes the defaults to disk, so later calls take the File.Exists
        // branch.
        config.Save();
        return config;
      }
    }

  }
}
