using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.CC.Core.Misc;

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

        /// <summary>A volume in litres given in the units, e.g. 1000 L is 1 m³.</summary>
        public static decimal ConvertLitresVolume(decimal volumeLitres, VolumeType units)
        {
            return (decimal)VolumeCalculator.ConvertVolumeLiterToUnit((double)volumeLitres,
                units == VolumeType.FeetCubed ? VolumeDisplayUnits.Ft3 : units == VolumeType.MetresCubed ? VolumeDisplayUnits.M3 : VolumeDisplayUnits.L);
        }
    }
}
