/*
 * Checks the clean-room standard report configurations against fixed expected numbers. The cases
 * cover concentration limits per class, room status and particle size, and the ISO formula for
 * sizes outside the table. They also cover minimum sample locations for a room area, minimum
 * sample volume, valid room status and class pairs, and trimming to an instrument's smallest size.
 * Each test takes a configuration from Make, and most set it up through Configure before reading a
 * computed property.
 */
using System;
using System.Linq;
using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;
using Xunit;

namespace Tests
{
    public class StandardsTests
    {
        /// <summary>
        /// Maps a standard to its configuration; MANUAL and any type not listed fall to
        /// ManualReportConfiguration.Instance.
        /// </summary>
        private static StandardsReportConfiguration Make(StandardType type)
        {
            switch (type)
            {
                case StandardType.ISO146441_2015: return ISO146441_2015_ReportConfiguration.Copy;
                case StandardType.EUGMP_2008: return EUGMP_2008_ReportConfiguration.Copy;
                case StandardType.EUGMP_2022: return EUGMP_2022_ReportConfiguration.Copy;
                default: return ManualReportConfiguration.Instance;
            }
        }

        // Class first (its setter clears the specified sizes), then the room status, as the zone page does.
        private static StandardsReportConfiguration Configure(StandardType type, int classIndex, RecipeStatus status)
        {
            var config = Make(type);
            config.ClassLevelIndex = classIndex;
            config.RoomStatusIndex = status;
            return config;
        }

        [Theory]
        [InlineData(StandardType.ISO146441_2015, 4, RecipeStatus.AtRest, 0.5, 3520)]
        [InlineData(StandardType.ISO146441_2015, 0, RecipeStatus.AsBuilt, 0.1, 10)]
        [InlineData(StandardType.ISO146441_2015, 5, RecipeStatus.InOperation, 5.0, 293)]
        [InlineData(StandardType.ISO146441_2015, 8, RecipeStatus.InOperation, 1.0, 8320000)]
        [InlineData(StandardType.ISO146441_2015, 6, RecipeStatus.InOperation, 0.3, -1)]
        [InlineData(StandardType.EUGMP_2008, 1, RecipeStatus.AtRest, 5.0, 29)]
        [InlineData(StandardType.EUGMP_2008, 1, RecipeStatus.InOperation, 0.5, 352000)]
        [InlineData(StandardType.EUGMP_2008, 3, RecipeStatus.InOperation, 0.5, -1)]
        [InlineData(StandardType.EUGMP_2022, 1, RecipeStatus.AtRest, 5.0, -1)]
        [InlineData(StandardType.EUGMP_2022, 1, RecipeStatus.InOperation, 5.0, 2930)]
        [InlineData(StandardType.EUGMP_2022, 2, RecipeStatus.AtRest, 5.0, 2930)]
        [InlineData(StandardType.EUGMP_2022, 3, RecipeStatus.InOperation, 0.5, -2)]
        [InlineData(StandardType.MANUAL, 0, RecipeStatus.AsBuilt, 10.0, -2)]
        public void ConcentrationLimitForClassAndSize(StandardType type, int classIndex, RecipeStatus status, double size, double expected)
        {
            var config = Configure(type, classIndex, status);
            // Decimal equality ignores trailing zeros, so 5.0 finds 5. A size missing from the
            // channel sizes gives -1, and indexing with it fails the row.
            int sizeIndex = Array.IndexOf(config.CurrentChannelSizes, (decimal)size);
            Assert.Equal((decimal)expected, config.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel[sizeIndex]);
        }

        // Cn = 10^N x (0.1 / D)^2.08 for sizes the table leaves out.
        [Theory]
        [InlineData(4, 5.0, 29)]
        [InlineData(3, 5.0, 3)]
        [InlineData(6, 0.1, 10000000)]
        [InlineData(0, 0.2, 2)]
        public void IsoFormulaLimit(int classIndex, double size, double expected)
        {
            // Index i is ISO class i + 1 here. Index 4 at 5 µm gives 10^5 × 0.02^2.08 ≈ 29.25,
            // shown as 29. Index 0 at 0.2 µm gives 10 × 0.5^2.08 ≈ 2.37, shown as 2. Index 3 at 5
            // µm gives 2.93, shown as 3, so the result is rounded rather than truncated.
            var config = Configure(StandardType.ISO146441_2015, classIndex, RecipeStatus.AtRest);
            Assert.Equal((decimal)expected, config.ConcentrationLimitForParticleSizeAndClassIndex((decimal)size, classIndex));
        }

        /// <summary>
        /// Up to 2 m² needs one location and 2.01 m² needs two. Above 1000 m² the rows fit 27 ×
        /// area / 1000 rounded up: 1500 gives 40.5, so 41, and 1000.5 gives 27.01, so 28.
        /// </summary>
        [Theory]
        [InlineData(StandardType.ISO146441_2015, 2.0, 1)]
        [InlineData(StandardType.ISO146441_2015, 2.01, 2)]
        [InlineData(StandardType.ISO146441_2015, 25.0, 7)]
        [InlineData(StandardType.ISO146441_2015, 1000.0, 27)]
        [InlineData(StandardType.ISO146441_2015, 1500.0, 41)]
        [InlineData(StandardType.EUGMP_2008, 25.0, 7)]
        [InlineData(StandardType.EUGMP_2022, 1000.5, 28)]
        [InlineData(StandardType.MANUAL, 500.0, 1)]
        public void MinimumLocationsForArea(StandardType type, double areaSquareMetres, int expected)
        {
            // Only the area is set; MANUAL gives 1 even for 500 m².
            var config = Make(type);
            config.RoomAreaSquareMetres = (decimal)areaSquareMetres;
            Assert.Equal(expected, config.MinimumNumberOfSampleLocationsForAirFlowAndArea);
        }

        // Vs = 20 / Cn,m x 1000 litres for the largest considered size, at least 2 litres; EU GMP 2008 grade A 1 m³.
        [Theory]
        [InlineData(StandardType.ISO146441_2015, 4, RecipeStatus.AtRest, new[] { 0.5 }, 5.68)]
        [InlineData(StandardType.ISO146441_2015, 4, RecipeStatus.AtRest, new[] { 0.5, 5.0 }, 24.04)]
        [InlineData(StandardType.ISO146441_2015, 2, RecipeStatus.AtRest, new[] { 0.1 }, 20)]
        [InlineData(StandardType.ISO146441_2015, 3, RecipeStatus.AtRest, new[] { 0.1 }, 2)]
        [InlineData(StandardType.ISO146441_2015, 5, RecipeStatus.AtRest, new[] { 0.1 }, 2)]
        [InlineData(StandardType.EUGMP_2008, 0, RecipeStatus.AtRest, new[] { 0.5, 5.0 }, 1000)]
        [InlineData(StandardType.EUGMP_2008, 1, RecipeStatus.AtRest, new[] { 5.0 }, 689.66)]
        [InlineData(StandardType.EUGMP_2008, 2, RecipeStatus.InOperation, new[] { 0.5, 5.0 }, 2)]
        [InlineData(StandardType.EUGMP_2022, 0, RecipeStatus.InOperation, new[] { 0.5, 5.0 }, 5.68)]
        [InlineData(StandardType.EUGMP_2022, 1, RecipeStatus.AtRest, new[] { 0.5, 5.0 }, 5.68)]
        [InlineData(StandardType.EUGMP_2022, 1, RecipeStatus.InOperation, new[] { 5.0 }, 6.83)]
        [InlineData(StandardType.MANUAL, 0, RecipeStatus.AsBuilt, new[] { 0.3, 0.5 }, 0)]
        public void MinimumSampleVolume(StandardType type, int classIndex, RecipeStatus status, double[] sizes, double expectedLitres)
        {
            // ISO index 4 at rest with 0.5 µm uses the limit 3520, giving 20 / 3520 × 1000 ≈ 5.68
            // litres. ISO index 3 at 0.1 µm gives exactly 2. Index 5 gives 0.02, which is raised
            // to the 2-litre floor. EU GMP 2022 index 1 in operation at 5 µm gives 20 / 2930 ×
            // 1000 ≈ 6.83.
            var config = Configure(type, classIndex, status);
            config.CutPointsSizesMicrometersSpecified = sizes.Select(s => (decimal)s).ToArray();
            // Rounded to two places so a quotient such as 5.6818... matches the 5.68 in the data.
            Assert.Equal((decimal)expectedLitres, Math.Round(config.MinimumVolumeForClassAndSpecifiedSizes, 2));
        }

        [Theory]
        [InlineData(StandardType.ISO146441_2015, RecipeStatus.AtRest, 8, false)]
        [InlineData(StandardType.ISO146441_2015, RecipeStatus.InOperation, 8, true)]
        [InlineData(StandardType.EUGMP_2008, RecipeStatus.InOperation, 3, false)]
        [InlineData(StandardType.EUGMP_2008, RecipeStatus.AtRest, 3, true)]
        [InlineData(StandardType.EUGMP_2022, RecipeStatus.InOperation, 3, true)]
        public void ValidRoomStatusAndClass(StandardType type, RecipeStatus status, int classIndex, bool expected)
        {
            // The status is passed as its enum's integer value; in these rows ISO index 8 is
            // accepted only in operation.
            Assert.Equal(expected, Make(type).IsValidRoomStatusAndClass((int)status, classIndex));
        }

        [Fact]
        public void IsoTrimsSizesBelowTheInstrument()
        {
            var config = ISO146441_2015_ReportConfiguration.Copy;
            config.ClassLevelIndex = 4; // ISO 5
            // After trimming, the class list starts at "2" instead of the first class, while the
            // selected class text stays "5" and its 0.3 µm limit is 10200.
            config.TrimInvalid(0.3m);

            Assert.Equal(new[] { 0.3m, 0.5m, 1.0m, 5.0m }, config.CurrentChannelSizes);
            Assert.Equal("2", config.ClassLevelStrings[0]);
            Assert.Equal("5", config.ClassLevelText);
            Assert.Equal(10200m, config.ConcentrationLimitsNumberOfParticlesPerVolumeForCurrentChannelSizesAndClassLevel[0]);
            // GetOverallClassIndex maps "2" back to its position in the untrimmed list, where
            // index 0 is the first class.
            Assert.Equal(1, config.GetOverallClassIndex(config.ClassLevelStrings[0]));
            config.ClassLevelIndex = 0; // ISO 2 keeps only 0.3 µm
            Assert.Equal(0.3m, config.MaximumRequiredParticleSizesForClass);
        }
    }
}
