using System.Linq;
using DraveLio.Charts.Models.Models;
using Xunit;

namespace DraveLio.Tests
{
    public class ChartModelsTests
    {
        [Fact]
        public void HistogramOfAKnownSeriesGivesBinEdgesPercentsAndLabels()
        {
            int nBins = 3;
            var bins = BarHistogram.MakeHistogram(new float[] { 0, 1, 1, 2, 5, 6, 9, 10 }, ref nBins, out float binWidth);

            Assert.Equal(3, bins.Length);
            Assert.Equal(10f / 3, binWidth, 4);
            Assert.Equal(new[] { 0f, 3.33f, 6.66f }, bins.Select(b => b.StartBin));
            Assert.Equal(new[] { 3.33f, 6.66f, 10f }, bins.Select(b => b.StopBin));
            Assert.Equal(new[] { 4, 2, 2 }, bins.Select(b => b.IndexBins.Count));
            Assert.Equal(new[] { 50f, 25f, 25f }, bins.Select(b => b.YValue));
            Assert.Equal(string.Format("[{0:0.00} - {1:0.00}[", 0f, 3.33f), bins[0].XMiddleLabel);
            Assert.Equal(string.Format("[{0:0.00} - {1:0.00}]", 6.66f, 10f), bins[2].XMiddleLabel);
        }

        [Fact]
        public void HistogramOfAnEmptySeriesIsNull()
        {
            int nBins = 7;
            Assert.Null(BarHistogram.MakeHistogram(new float[0], ref nBins, out float binWidth));
            Assert.Equal(1, nBins);
            Assert.Equal(1f, binWidth);
        }

        [Fact]
        public void HistogramCountsTheMaximumWhenTheBinEdgesRoundBelowIt()
        {
            // 0 + 5 * (10.3 / 5) comes out just below 10.3 in float arithmetic.
            int nBins = 5;
            var bins = BarHistogram.MakeHistogram(new[] { 0f, 2.5f, 10.3f }, ref nBins, out _);

            Assert.Equal(new[] { 2 }, bins[4].IndexBins);
            Assert.Equal(3, bins.Sum(b => b.IndexBins.Count));
        }

        [Fact]
        public void HistogramOfANarrowSeriesKeepsBinWidthOneAndTrailingEmptyBins()
        {
            int nBins = 4;
            var bins = BarHistogram.MakeHistogram(new float[] { 2, 3, 3.5f }, ref nBins, out float binWidth);

            Assert.Equal(1f, binWidth);
            Assert.Equal(new[] { 2f, 3f, 4f, 5f }, bins.Select(b => b.StartBin));
            Assert.Equal(new[] { 1, 2, 0, 0 }, bins.Select(b => b.IndexBins.Count));
        }

        [Fact]
        public void HistogramRaisesANonPositiveBinCountToOne()
        {
            int nBins = 0;
            var bins = BarHistogram.MakeHistogram(new float[] { 1, 4 }, ref nBins, out _);

            Assert.Equal(1, nBins);
            Assert.Equal(100f, Assert.Single(bins).YValue);
        }
    }
}
