/*
 * Outcome of a clean room report: pass, fail, invalid or warning.
 */
namespace TELDEVIA.CC.Core.CleanRoomStandards.Data
{
    public enum ReportResult
    {
        Pass,
        Fail,
        Invalid,
        Warning
    }
}
