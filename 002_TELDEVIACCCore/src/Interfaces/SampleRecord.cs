/*
 * Record source: live data, the last recorded sample, or a given index.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum SampleRecord
    {
        LiveData,
        LastRecordedSample,
        SpecificIndex,
    }
}
