// Stand-in for the host's GTA.Math.Vector3 (ScriptHookVDotNet 2): the members the mod uses.
using System;

namespace GTA.Math
{
  public struct Vector3
  {
    static readonly Random random = new Random();

    public float X;
    public float Y;
    public float Z;

    public Vector3(float x, float y, float z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public float DistanceTo(Vector3 position)
    {
      float x = position.X - X, y = position.Y - Y, z = position.Z - Z;
      return (float)System.Math.Sqrt(x * x + y * y + z * z);
    }

    /// <summary>
    /// A point at the given distance in a random direction on the ground plane.
    /// </summary>
    public Vector3 Around(float distance)
    {
      double angle = random.NextDouble() * 2 * System.Math.PI;
      return new Vector3(X + distance * (float)System.Math.Cos(angle), Y + distance * (float)System.Math.Sin(angle), Z);
    }
  }
}
