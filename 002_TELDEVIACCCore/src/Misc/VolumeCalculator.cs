using System;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Fusion.ScientificNumbers;

namespace TELDEVIA.CC.Core.Misc
{
  public static class VolumeCalculator
  {
    public const double LitresPerCubicMetre = 1000.0;
    public const double LitresPerCubicFoot = 28.316846592;

    public static double ConvertVolumeLiterToUnit(double volumeLitres, VolumeDisplayUnits units)
    {
      switch (units)
      {
        case VolumeDisplayUnits.M3:
          return volumeLitres / LitresPerCubicMetre;
        case VolumeDisplayUnits.Ft3:
          return volumeLitres / LitresPerCubicFoot;
        default:
          return volumeLitres;
      }
    }

    /// <summary>
    /// Time to sample the volume at the flow rate (litres per minute), rounded up to whole
    /// seconds so that the sampled volume never falls short. E.g. 28.3 L at 28.3 L/min is 60 s.
    /// </summary>
    public static TimeSpan GetSampleTime(double volumeLitres, UDouble flowRateLitresPerMinute)
    {
      return TimeSpan.FromSeconds(Math.Ceiling(Math.Round(volumeLitres / flowRateLitresPerMinute.Value * 60.0, 6)));
    }
  }
}
