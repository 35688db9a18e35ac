using Drameza.ELVERIX.AS60;
using Xunit;

namespace AS60.Tests
{
    /// <summary>Automatic Y scale of the graphs: values worked out by hand.</summary>
    public class GraphScaleTests
    {
        [Theory]
        [InlineData(73.0, 80.0)]   // 75 is rounded up to the next ten
        [InlineData(78.0, 80.0)]   // 80 is already a ten
        [InlineData(-13.0, -10.0)] // rounding up works below zero too
        public void DBAutoScaleMaxAddsTwoAndRoundsUpToTen(double max, double expected)
        {
            Assert.Equal(expected, GraphScale.DBAutoScaleMax(max));
        }

        [Theory]
        [InlineData(45.0, 40.0)]
        [InlineData(42.0, 40.0)]
        [InlineData(-3.0, -10.0)]
        public void DBAutoScaleMinTakesTwoAndRoundsDownToTen(double min, double expected)
        {
            Assert.Equal(expected, GraphScale.DBAutoScaleMin(min));
        }

        [Fact]
        public void EUAutoScalePadsByFivePercentOfTheSpan()
        {
            Assert.Equal(10.5, GraphScale.EUAutoScaleMax(10.0, 0.0), 10);
            Assert.Equal(-0.5, GraphScale.EUAutoScaleMin(10.0, 0.0), 10);
            Assert.Equal(3.0, GraphScale.EUAutoScaleMax(3.0, 3.0));
        }
    }
}
