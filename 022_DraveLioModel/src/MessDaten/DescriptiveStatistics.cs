using System;
using System.Linq;

namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// Minimum, maximum, mean, median and quartiles of a series of values, as the box plot shows
    /// them. Analyze computes them into Result.
    /// </summary>
    public class DescriptiveStatistics
    {
        private readonly double[] m_values;

        public DescriptiveStatistics(double[] values)
        {
            m_values = values ?? new double[0];
        }

        public DescriptiveStatisticsResult Result { get; private set; } = new DescriptiveStatisticsResult();

        /// <summary>
        /// Quartiles by linear interpolation between the sorted values (position p·(n−1)); an
        /// empty series leaves every figure at NaN.
        /// </summary>
        public void Analyze()
        {
            var result = new DescriptiveStatisticsResult { Count = m_values.Length };
            if (m_values.Length > 0)
            {
                var sorted = m_values.OrderBy(value => value).ToArray();
                result.Min = sorted[0];
                result.Max = sorted[sorted.Length - 1];
                result.Mean = sorted.Average();
                result.Median = Percentile(sorted, 0.5);
                result.FirstQuartile = Percentile(sorted, 0.25);
                result.ThirdQuartile = Percentile(sorted, 0.75);
            }

            Result = result;
        }

        private static double Percentile(double[] sorted, double p)
        {
            double position = p * (sorted.Length - 1);
            int lower = (int)Math.Floor(position);
            int upper = (int)Math.Ceiling(position);
            return sorted[lower] + (sorted[upper] - sorted[lower]) * (position - lower);
        }
    }
}
