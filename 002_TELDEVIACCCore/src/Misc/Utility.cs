/*
 * Converts between bool arrays of up to 16 entries and the bits of a 16-bit value, in either index
 * order.
 */
using System;

namespace TELDEVIA.CC.Core.Misc
{
  public static class Utility
  {
    /// <summary>
    /// bits[0] becomes the least significant bit, matching IntToBoolArray. [true, false, false]
    /// gives 1 here and 4 from BoolArrayToInt. The clone leaves the caller's array unreversed.
    /// </summary>
    public static ushort BoolArrayToIntReverse(bool[] bits)
    {
      if (bits.Length > 16)
        return 0;
      bits = (bool[])bits.Clone();
      Array.Reverse(bits);
      ushort result = 0;
      foreach (bool bit in bits)
      {
        result <<= 1;
        result |= (ushort)(bit ? 1 : 0);
      }
      return result;
    }

    public static ushort BoolArrayToInt(bool[] bits)
    {
      if (bits.Length > 16)
        return 0;
      ushort result = 0;
      foreach (bool bit in bits)
      {
        result <<= 1;
        result |= (ushort)(bit ? 1 : 0);
      }
      return result;
    }

    public static bool[] IntToBoolArray(uint source)
    {
      bool[] bits = new bool[16];
      for (int i = 0; i < 16; i++)
      {
        bits[i] = (source >> i & 1) == 1;
      }
      return bits;
    }
  }
}
