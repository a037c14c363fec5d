/*
 * Sampling run states from idle through delay, holding and sampling to stopping, aborts and
 * errors, with values counting up from 0.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum RealTimeSampleStates
    {
        SAMPLE_STATE_IDLE,
        SAMPLE_STATE_START_DELAY,
        SAMPLE_STATE_HOLDING,
        SAMPLE_STATE_SAMPLING,
        SAMPLE_STATE_RTC_SYNC,
        SAMPLE_STATE_STOP,
        SAMPLE_STATE_ZERO,
        SAMPLE_STATE_RTC_ERROR,
        SAMPLE_STATE_ABORT,
        SAMPLE_STATE_CRASHED,
        SAMPLE_STATE_FLOW_ABORT,
        SAMPLE_STATE_STOPPING,
    }
}
