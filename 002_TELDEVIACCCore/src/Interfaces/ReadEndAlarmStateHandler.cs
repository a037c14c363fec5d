/*
 * Callback signature that reports the end alarm state as a plain integer.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void ReadEndAlarmStateHandler(int state);
}
