/*
 * Callback signature that reports a change of real-time sampling state.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void RealTimeSampleStateHandler(RealTimeSampleStates state);
}
