using TELDEVIA.CC.Core.CleanRoomStandards;

namespace TELDEVIA.CC.Core.DataModels.CCDisk
{
    /// <summary>A sample record with its sample id and the volume of air sampled in litres.</summary>
    public class Sample : ISample
    {
        public Sample(SampleDataRecord sampleRecord, uint sampleId, decimal volumeLitres)
        {
            SampleRecord = sampleRecord;
            SampleID = sampleId;
            VolumeLitres = volumeLitres;
        }

        public SampleDataRecord SampleRecord { get; set; }

        public uint SampleID { get; }

        public decimal VolumeLitres { get; }
    }
}
