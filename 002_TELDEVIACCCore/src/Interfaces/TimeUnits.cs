/*
 * Time units: milliseconds, seconds and tenths of a second.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum TimeUnits
    {
        mSec,
        Sec,
        TenthOfASecond,
    }
}
