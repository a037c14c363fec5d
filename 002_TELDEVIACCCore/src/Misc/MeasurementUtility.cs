/*
 * Helpers for particle-count data. They decode a 16-bit instrument status word into flags and
 * convert raw counts to counts per unit volume for display. They also turn per-volume limits back
 * into raw counts and split cumulative counts into per-channel differences. Volume conversions go
 * through VolumeCalculator with the sample volume given in litres.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.Misc
{
  public static class MeasurementUtility
  {
    /// <summary>
    /// Bit positions within the status word. Bits 1, 4 and 8 to 14 have no flag here and are
    /// ignored by the string decoder.
    /// </summary>
    private const int FlowOutOfRange = 0;
    private const int LaserDriveOutOfRange = 2;
    private const int ScatterOutOfRange = 3;
    private const int LaserNotCaliabrated = 5;
    private const int ERStateError = 6;
    private const int AmbientAirFault = 7;
    private const int ERStateInvalidBit = 15;

    private static bool IsBitSet(uint Value, int Location)
    {
      if ((Value & (1 << Location)) != 0)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Only bit 15 decides the result, so 0x8000 or 0x8003 gives true and 0x7FFF gives false.
    /// </summary>
    public static bool IsInvalidInstrumentStatus(uint errors)
    {
      bool[] status = new bool[16];

      for (int i = 0; i < status.Length; i++)
      {
        status[i] = IsBitSet(errors, i);
      }

      return status[ERStateInvalidBit];
    }

    public static string GetInstrumentStatusString(uint errors)
    {
      bool[] status = new bool[16];

      for (int i = 0; i < status.Length; i++)
      {
        status[i] = IsBitSet(errors, i);
      }

      var instString = new System.Text.StringBuilder();

      if (status[FlowOutOfRange])
        instString.Append("FLW,");
      if (status[LaserDriveOutOfRange])
        instString.Append("LSR,");
      if (status[ScatterOutOfRange])
        instString.Append("SCR,");
      if (status[LaserNotCaliabrated])
        instString.Append("CAL,");
      if (status[ERStateError])
        instString.Append("ERR,");
      if (status[AmbientAirFault])
        instString.Append("AMB,");
      if (status[ERStateInvalidBit])
        instString.Append("INV,");

      // With no known bit set the result is "OK". The trailing comma is then cut off, so errors =
      // 9 (bits 0 and 3) gives "FLW,SCR".
      if (instString.Length == 0)
        instString.Append("OK,");

      return instString.ToString().Substring(0, instString.Length - 1);
    }

    /// <summary>
    /// Raw mode returns the chosen count unchanged. Ft3 and M3 divide it by the sample volume
    /// expressed in that unit, then apply Math.Round, which sends halves to even. Alert, action and
    /// any other mode return 0.
    /// </summary>
    public static uint GetDisplayData(DisplayCountUnits units, UnitMeasureType type, uint cumulative, uint differential, double volumeLitres)
    {
      uint value = 0;
      switch (units)
      {
        case DisplayCountUnits.DisplayCountRaw:
          {
            if (type == UnitMeasureType.Cumulative)
              value = cumulative;
            else
              value = differential;
          }
          break;
        case DisplayCountUnits.DisplayCountFt3:
          {
            if (type == UnitMeasureType.Cumulative)
              value = (uint)Math.Round(cumulative / VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.Ft3));
            else
              value = (uint)Math.Round(differential / VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.Ft3));
          }
          break;
        case DisplayCountUnits.DisplayCountM3:
          {
            if (type == UnitMeasureType.Cumulative)
              value = (uint)Math.Round(cumulative / VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.M3));
            else
              value = (uint)Math.Round(differential / VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.M3));
          }
          break;
        case DisplayCountUnits.DisplayCountAlertLimits:
        case DisplayCountUnits.DisplayCountActionLimits:
        default:
          break;
      }
      return value;
    }

    /// <summary>
    /// A limit per unit volume is multiplied by the sample volume in that unit and rounded up to a
    /// whole count. Channel type uses only limits[channelIndex]; other types sum that channel and
    /// every later one. Unlisted units return 0.
    /// </summary>
    public static uint GetLimitsCumulativeCounts(CountUnits incomingUnits,
        LimitsUnitType incomingType, double volumeLitres, uint[] limits, int channelIndex)
    {
      uint value = 0;
      switch (incomingUnits)
      {
        case CountUnits.CountUnitsRaw:
          {
            if (incomingType == LimitsUnitType.Channel)
              value = limits[channelIndex];
            else
              value = GetCumulativeValue(limits, channelIndex);
          }
          break;
        case CountUnits.CountUnitsFt3:
          {
            if (incomingType == LimitsUnitType.Channel)
              value = (uint)Math.Ceiling(limits[channelIndex] * VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.Ft3));
            else
              value = (uint)Math.Ceiling(GetCumulativeValue(limits, channelIndex) * VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.Ft3));
          }
          break;
        case CountUnits.CountUnitsM3:
          {
            if (incomingType == LimitsUnitType.Channel)
              value = (uint)Math.Ceiling(limits[channelIndex] * VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.M3));
            else
              value = (uint)Math.Ceiling(GetCumulativeValue(limits, channelIndex) * VolumeCalculator.ConvertVolumeLiterToUnit(volumeLitres, VolumeDisplayUnits.M3));
          }
          break;
      }
      return value;
    }

    /// <summary>
    /// Saturating sum from channelIndex to the end: each step adds at most the room left below
    /// uint.MaxValue and stops once that is reached. [10, 20, 30] with index 1 gives 50; an index
    /// at or past the end gives 0.
    /// </summary>
    public static uint GetCumulativeValue(uint[] limits, int channelIndex)
    {
      uint cumulativeValue = 0;
      for (int index = channelIndex; index < limits.Length; index++)
      {
        if (cumulativeValue == uint.MaxValue)
          break;
        cumulativeValue += Math.Min(limits[index], uint.MaxValue - cumulativeValue);
      }
      return cumulativeValue;
    }

    /// <summary>
    /// Walks from the last channel down. After each step previousValue equals cumulativeRaw[i], so
    /// each entry becomes cumulativeRaw[i] minus cumulativeRaw[i + 1] and the last stays as is. For
    /// example, [100, 60, 25] gives [40, 35, 25].
    /// </summary>
    public static List<uint> GetDifferentialRawCounts(List<uint> cumulativeRaw)
    {
      uint previousValue = 0;
      List<uint> differentialRaw = new List<uint>();
      for (int i = cumulativeRaw.Count - 1; i >= 0; i--)
      {
        uint value = cumulativeRaw[i] - previousValue;
        differentialRaw.Insert(0, value);
        previousValue += value;
      }
      return differentialRaw;
    }
  }
}
