/*
 * Codes for measured units: not applicable, temperature, percent, velocity, flow, ppm and pressure
 * units, with NA as 0.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum UnitCode
    {
        NA,
        F,
        C,
        Percent,
        ft_min,
        m_sec,
        ft3_min,
        m3_sec,
        m3_hr,
        l_sec,
        ppm,
        inH2O,
        PA,
        hPA,
        kPA,
        mmHg,
        cmHg,
        inHg,
        mmH2O,
        cmH2O,
        ft_sec
    }
}
