/*
 * Zone kinds: monitor is 0 and classify is 1.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum ZoneType
    {
        ZoneType_Monitor,
        ZoneType_Classify
    }
}
