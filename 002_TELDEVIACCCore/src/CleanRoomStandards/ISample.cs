/*
 * Contract for one sample: its record, a 32-bit identifier, and the sampled volume in litres.
 */
using System;
using TELDEVIA.CC.Core.DataModels;

namespace TELDEVIA.CC.Core.CleanRoomStandards
{
    public interface ISample
    {
        SampleDataRecord SampleRecord { get; set; }
        UInt32 SampleID { get; }
        decimal VolumeLitres { get; }
    }
}
