/*
 * Callback signature that reports a sample index together with a sample count.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void RealTimeSampleCountHandler(int sampleIndex, int sampleCount);
}
