using Newtonsoft.Json;
using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    /// <summary>
    /// ModbusMap2 compatible recipe: times, cycles, modes and one entry per channel (up to
    /// Recipe.MaxChannelCount) for enable, size in nanometres, alarm enable and alarm threshold.
    /// </summary>
    public class ModbusMap2Recipe : IRecipe
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Creates a free slot. The empty name makes IsValid false, so the slot can be reused.
        /// </summary>
        public ModbusMap2Recipe(int recipeId)
        {
            RecipeId = recipeId;
        }

        public int RecipeId { get; set; }

        public TimeSpan SampleTime { get; set; }

        public TimeSpan HoldTime { get; set; }

        public TimeSpan DelayTime { get; set; }

        public uint Cycles { get; set; }

        public ushort SamplingMode { get; set; }

        public ushort AlarmThresholdMode { get; set; }

        public VolumeDisplayUnits VolumeDisplayUnit { get; set; }

        public bool[] ChannelEnable { get; set; } = new bool[Recipe.MaxChannelCount];

        public int[] ChannelSizes { get; set; } = new int[Recipe.MaxChannelCount];

        public bool[] AlarmEnable { get; set; } = new bool[Recipe.MaxChannelCount];

        public uint[] AlarmThreshold { get; set; } = new uint[Recipe.MaxChannelCount];

        [JsonIgnore]
        public bool Modified { get; set; }

        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // A recipe is valid only with a non-empty name and an id of 0 or more.
                return !(String.IsNullOrEmpty(Name) || RecipeId < 0);
            }
        }
    }
}
