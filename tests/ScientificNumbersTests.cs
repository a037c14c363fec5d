/*
 * Tests UDouble, a value carrying a standard deviation and a unit, against the conversions
 * registered by UnitConversionTable.AddAllConversions, which the constructor runs before every
 * test. The tests cover scaling of value and deviation, formatting with and without the deviation,
 * conversions across several unit families, hashing of UnitContainer and the exception for an
 * unsupported pair.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.ScientificNumbers;
using Xunit;

namespace Tests
{
    public class ScientificNumbersTests
    {
        public ScientificNumbersTests() => UnitConversionTable.AddAllConversions();

        [Fact]
        public void UDoubleConvertsAndPrintsWithUnits()
        {
            // Converting 2 min with deviation 0.1 to seconds multiplies both by 60, giving 120 and
            // 6. The default ToString leaves the deviation out.
            var minutes = new UDouble(2, 0.1, "min");
            Assert.Equal("2.0 min", minutes.ToString());

            var seconds = minutes.ConvertTo("s");
            Assert.Equal(120, seconds.Value);
            Assert.Equal(6, seconds.StandardDeviation);
            Assert.Equal("120 s", seconds.ToString());
            Assert.Equal("120 ± 6 s", seconds.ToString(true, true));
        }

        [Theory]
        [InlineData(1, "kPa", "cmH2O", 10.1974428892)]
        [InlineData(1, "s", "ms", 1000)]
        [InlineData(100, "°C", "°K", 373.15)]
        [InlineData(212, "°F", "°C", 100)]
        [InlineData(1, "L/s", "mL/min", 60000)]
        [InlineData(1, "ppm", "ppb", 1000)]
        [InlineData(500, "mL", "L", 0.5)]
        [InlineData(1, "KHz", "Hz", 1000)]
        [InlineData(60, "1/min", "Hz", 1)]
        [InlineData(1, "#/cm³", "#/dL", 100)]
        public void UnitConversionTableConvertsValues(double value, string from, string to, double expected)
        {
            // ValueRaw is compared to six decimal places. The cases include offset scales as well
            // as plain factors; for example, (212 − 32) × 5/9 gives 100 °C.
            Assert.Equal(expected, new UDouble(value, 0, from).ConvertTo(to).ValueRaw, 6);
        }

        [Fact]
        public void EqualUnitContainersFindEachOtherInAHashSet()
        {
            // HashSet.Contains finds a separate instance only if equal containers also hash alike.
            Assert.Contains(new UnitContainer("s"), new HashSet<UnitContainer> { new UnitContainer("s") });
        }

        [Fact]
        public void UnknownConversionThrows()
        {
            // Assert.Throws demands exactly Exception, not a subclass. The message must name both
            // units in order.
            var ex = Assert.Throws<Exception>(() => new UDouble(1, 0, "s").ConvertTo("kPa"));
            Assert.Contains("s to kPa", ex.Message);
        }
    }
}
