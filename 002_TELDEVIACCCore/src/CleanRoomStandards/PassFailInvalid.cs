/*
 * Result states for a clean room check, with Warning placed after Invalid.
 */
namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public enum PassFailInvalid
    {
        Pass,
        Fail,
        Invalid,
        Warning
    }
}
