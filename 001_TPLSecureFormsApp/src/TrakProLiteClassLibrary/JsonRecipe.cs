using System;
using System.Linq;
using Newtonsoft.Json;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// The recipe of a zone as read from and written to an instrument with JSON commands.
    /// </summary>
    public class JsonRecipe : ModbusMap2Recipe
    {
        /// <summary>
        /// A recipe with CC Core's default times and cycles.
        /// </summary>
        public JsonRecipe() : base(-1)
        {
            SampleTime = Recipe.DefaultSampleTime;
            HoldTime = Recipe.DefaultHoldTime;
            DelayTime = Recipe.DefaultDelayTime;
            Cycles = 1;
        }

        /// <summary>SampleTime is the As Built sample time; these are the other two room states'.</summary>
        public TimeSpan AtRestSampleTime { get; set; } = Recipe.DefaultSampleTime;

        public TimeSpan InOperationSampleTime { get; set; } = Recipe.DefaultSampleTime;

        /// <summary>Per channel alert and action limits of the room states (counts in LimitsCountUnits).</summary>
        public uint[] AtRestAlertThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        public uint[] AtRestActionThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        public uint[] InOperationAlertThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        public uint[] InOperationActionThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        public uint[] AsBuiltActionThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        public LimitsUnitType UnitType { get; set; }

        public CountUnits ParticleCountUnits { get; set; }

        public CountUnits LimitsCountUnits { get; set; } = Recipe.DefaultLimitsCountUnits;

        public Recipe.GasTypeEnum GasType { get; set; }

        /// <summary>The channel sizes in micrometres (ChannelSizes are in nanometres).</summary>
        [JsonIgnore]
        public decimal[] CutPointsSizesMicrometersSpecified
        {
            get { return ChannelSizes.Select(size => size / 1000m).ToArray(); }
        }

        /// <summary>The volume unit as the zone page names it; the instrument keeps VolumeDisplayUnits.</summary>
        [JsonIgnore]
        public new VolumeType VolumeDisplayUnit
        {
            get { return base.VolumeDisplayUnit == VolumeDisplayUnits.Ft3 ? VolumeType.FeetCubed : base.VolumeDisplayUnit == VolumeDisplayUnits.M3 ? VolumeType.MetresCubed : VolumeType.Litres; }
            set { base.VolumeDisplayUnit = value == VolumeType.FeetCubed ? VolumeDisplayUnits.Ft3 : value == VolumeType.MetresCubed ? VolumeDisplayUnits.M3 : VolumeDisplayUnits.L; }
        }

        /// <summary>
        /// The instrument's channels, each enabled with its size, and no alarms or limits.
        /// </summary>
        public void SetDefaults(int[] channelSizes, int numberOfChannels)
        {
            for (int i = 0; i < ChannelSizes.Length; i++)
            {
                ChannelEnable[i] = i < numberOfChannels;
                ChannelSizes[i] = i < numberOfChannels ? channelSizes[i] : 0;
                AlarmEnable[i] = false;
                AlarmThreshold[i] = AtRestAlertThreshold[i] = AtRestActionThreshold[i] = 0;
                InOperationAlertThreshold[i] = InOperationActionThreshold[i] = AsBuiltActionThreshold[i] = 0;
            }
        }
    }
}
