/*
 * Tests Histogram, Statistics and PowerStatistics from CLCalculation. Histogram tests fill a fixed
 * level range and read percentile levels, median, mode, bounds and count. Statistics tests add
 * values with integer tags and read mean, sum, deviation and the extremes with their tags.
 */
using System;
using Drameza.ELVERIX.AS60.CLCalculation;
using Xunit;

namespace AS60.Tests
{
    /// <summary>Histogram and running statistics of CLCalculation: values worked out by hand.</summary>
    public class CLCalculationTests
    {
        /// <summary>
        /// Builds a histogram over min..max and adds each level in the given order; levels outside
        /// the range are passed on too, leaving Histogram to drop them.
        /// </summary>
        private static Histogram HistogramOf(int min, int max, params int[] levels)
        {
            var histogram = new Histogram(min, max);
            foreach (int level in levels)
            {
                histogram.Add(level);
            }
            return histogram;
        }

        [Fact]
        public void HistogramPercentLevelsCountFromTheLowestLevel()
        {
            // Sorted, the seven levels run 31..37, so rank k is level 30 + k; at 50 % the rank is
            // 7 * 0.5 = 3.5, rounded up to 4, which is level 34.
            var histogram = HistogramOf(30, 40, 37, 31, 35, 33, 36, 32, 34);

            // n = 7: rank = round(7 * p / 100), halves up.
            Assert.Equal(34, histogram.Summary(50.0));   // rank 4
            Assert.Equal(31, histogram.Summary(10.0));   // rank 1
            Assert.Equal(36, histogram.Summary(90.0));   // rank 6
            Assert.Equal(37, histogram.Summary(150.0));  // clamped to 100 %: rank 7
            Assert.Equal(34, histogram.Median);
            Assert.Equal(31, histogram.Minimum);
            Assert.Equal(37, histogram.Maximum);
        }

        [Fact]
        public void HistogramMedianOfAnEvenCountIsTheLowerMiddle()
        {
            // With four levels the median is the second of them, 32, not 33.
            Assert.Equal(32, HistogramOf(30, 40, 31, 32, 33, 34).Median);
        }

        [Fact]
        public void HistogramDropsLevelsOutsideItsRange()
        {
            // 29 and 41 fall outside 30..40 and are not counted, while the ends 30 and 40 are
            // kept, so two levels remain.
            var histogram = HistogramOf(30, 40, 29, 30, 40, 41);

            Assert.Equal(2, histogram.DataNumber);
            Assert.Equal(30, histogram.Minimum);
            Assert.Equal(40, histogram.Maximum);
        }

        [Fact]
        public void HistogramModeKeepsTheLowestOfTiedLevels()
        {
            // 33 and 35 are each added twice; the expected mode is the lower, 33.
            Assert.Equal(33, HistogramOf(30, 40, 35, 33, 35, 33, 31).Mode);
        }

        [Fact]
        public void EmptyHistogramHasNoValidPercentAndBoundsOutsideItsRange()
        {
            // With no data, Maximum reads one below the range (29) and Minimum one above it (41);
            // a percent of 0 is invalid even once a level is present.
            var histogram = HistogramOf(30, 40);

            Assert.False(histogram.IsValidPercent(50.0));
            Assert.Equal(29, histogram.Maximum);
            Assert.Equal(41, histogram.Minimum);
            Assert.True(HistogramOf(30, 40, 35).IsValidPercent(50.0));
            Assert.False(HistogramOf(30, 40, 35).IsValidPercent(0.0));
        }

        [Fact]
        public void HistogramWidenedRangeStartsEmpty()
        {
            var histogram = HistogramOf(30, 40, 35, 36);

            // Setting MaxIndex below the range end keeps the data, but setting it above clears the
            // counts; 45 is then accepted and becomes the maximum.
            histogram.MaxIndex = 35;   // narrowing is ignored: the data stay
            Assert.Equal(2, histogram.DataNumber);

            histogram.MaxIndex = 50;
            Assert.Equal(0, histogram.DataNumber);
            histogram.Add(45);
            Assert.Equal(45, histogram.Maximum);
        }

        [Fact]
        public void StatisticsKeepsMeanDeviationAndTaggedExtremes()
        {
            var statistics = new Statistics();
            statistics.Add(2.0, 1);
            statistics.Add(4.0, 2);

            // Values 2 and 4 give mean 3; the squared deviations 1 + 1 = 2 divided by n - 1 = 1
            // give a deviation of sqrt(2).
            Assert.Equal(3.0, statistics.Mean, 10);
            Assert.Equal(6.0, statistics.Sum, 10);
            Assert.Equal(2, statistics.DataNumber);
            Assert.Equal(Math.Sqrt(2.0), statistics.StandardDeviation, 10);
            Assert.Equal(4.0, statistics.MaxValue);
            Assert.Equal(2, statistics.MaxTag);
            Assert.Equal(2.0, statistics.MinValue);
            Assert.Equal(1, statistics.MinTag);
        }

        [Fact]
        public void StatisticsOfNegativeValuesTakesTheirOwnMaximum()
        {
            var statistics = new Statistics();
            statistics.Add(-5.0, 1);
            statistics.Add(-3.0, 2);

            // Both extremes come from the added values, so the maximum is -3, not 0.
            Assert.Equal(-3.0, statistics.MaxValue);
            Assert.Equal(-5.0, statistics.MinValue);
        }

        [Fact]
        public void StatisticsEmptyEntryCountsAsZeroButNotAsExtreme()
        {
            var statistics = new Statistics();
            statistics.Add(4.0, 1);
            statistics.AddEmpty();

            // AddEmpty counts a zero: values 4 and 0 give mean 2, and 4 + 4 = 8 over n - 1 = 1
            // gives sqrt(8), while the extremes stay at 4.
            Assert.Equal(2.0, statistics.Mean, 10);
            Assert.Equal(4.0, statistics.Sum, 10);
            Assert.Equal(2, statistics.DataNumber);
            Assert.Equal(Math.Sqrt(8.0), statistics.StandardDeviation, 10);
            Assert.Equal(4.0, statistics.MaxValue);
            Assert.Equal(4.0, statistics.MinValue);
        }

        [Fact]
        public void StatisticsWithoutDataReadsZero()
        {
            var statistics = new Statistics();
            statistics.Add(7.0, 1);
            statistics.Clear();

            // After Clear, the extremes and the deviation read zero.
            Assert.Equal(0.0, statistics.MinValue);
            Assert.Equal(0.0, statistics.MaxValue);
            Assert.Equal(0.0, statistics.StandardDeviation);
            Assert.Equal(0, statistics.DataNumber);
        }

        [Fact]
        public void PowerStatisticsAveragesInPowerAndKeepsLevelsAsExtremes()
        {
            var statistics = new PowerStatistics();
            statistics.Add(1.0, 1);
            statistics.Add(3.0, 2);

            // The mean is taken over 10^value, then turned back into a level: (10 + 1000) / 2 =
            // 505, and log10(505) is about 2.70. The extremes stay as the levels 1 and 3.
            Assert.Equal(Math.Log10(505.0), statistics.Mean, 10);
            Assert.Equal(3.0, statistics.MaxValue);
            Assert.Equal(2, statistics.MaxTag);
            Assert.Equal(1.0, statistics.MinValue);
            Assert.Equal(0.0, new PowerStatistics().Mean);
        }
    }
}
