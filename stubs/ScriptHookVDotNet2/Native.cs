// Stand-in for the host's native-call layer (GTA.Native of ScriptHookVDotNet 2). No game answers here:
// every call is appended to Log, and Call<T> returns what the scene put in Answers for that hash.
using System.Collections.Generic;
using System.Linq;

namespace GTA.Native
{
  public enum Hash : ulong
  {
  }

  public sealed class InputArgument
  {
    public readonly object Value;

    InputArgument(object value)
    {
      Value = value;
    }

    public static implicit operator InputArgument(bool value) => new InputArgument(value);
    public static implicit operator InputArgument(int value) => new InputArgument(value);
    public static implicit operator InputArgument(float value) => new InputArgument(value);
    public static implicit operator InputArgument(string value) => new InputArgument(value);
    public static implicit operator InputArgument(Entity value) => new InputArgument(value);
    public static implicit operator InputArgument(Player value) => new InputArgument(value);
    public static implicit operator InputArgument(Model value) => new InputArgument(value);
  }

  public static class Function
  {
    public static readonly List<(Hash Hash, object[] Arguments)> Log = new List<(Hash, object[])>();
    public static readonly Dictionary<Hash, object> Answers = new Dictionary<Hash, object>();

    public static void Call(Hash hash, params InputArgument[] arguments)
    {
      Log.Add((hash, arguments.Select(argument => argument.Value).ToArray()));
    }

    public static T Call<T>(Hash hash, params InputArgument[] arguments)
    {
      Call(hash, arguments);
      return Answers.TryGetValue(hash, out object answer) ? (T)answer : default(T);
    }
  }
}
