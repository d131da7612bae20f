/*
 * Draws a list of text lines, stacked downward, on the screen.
 */
using System;

using GTA;
using GTA.Math;
using GTA.Native;

namespace RealLifeMod
{
  static class Debug
  {
    public static void PRINT_ON_SCREEN(string[] strings)
    {
      float X = 0.01f;
      float Y = 0.01f;
      float lineHeight = 0.04f;
      int linePosition = 1;

      // linePosition starts at 1, so lines land at Y 0.05, 0.09, 0.13 and so on.
      foreach (String line in strings)
      {
        NativeHelper.__PRINT_TEXT_ON_SCREEN(line, X, Y + lineHeight * linePosition, Fonts.ARIAL, 0.3f, 0, 255, 255, 255, 255);
        linePosition++;
      }
    }

  }
}
