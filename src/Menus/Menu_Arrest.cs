/*
 * Declares an empty class with only an internal parameterless constructor.
 */
using System.Linq.Expressions;

using GTA;
using GTA.Math;
using GTA.Native;

namespace RealLifeMod.Menus
{
  class Menu_Arrest
  {

    internal Menu_Arrest()
    {
    }

  }
}
