using System;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>
    /// What the samples of one run share: the recipe, the room status, the measurement type and
    /// the instrument's UTC offset (null when unknown).
    /// </summary>
    public class SampleDataHeader
    {
        public Recipe SelectedRecipe { get; set; }

        public RecipeStatus Status { get; set; }

        public RunType MeasurementType { get; set; }

        public TimeSpan? UtcOffset { get; set; }
    }
}
