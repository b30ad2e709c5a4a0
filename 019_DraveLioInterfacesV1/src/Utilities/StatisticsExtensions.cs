/*
 * Provides descriptive statistics over List<double> as extension methods. Mean, Variance and
 * StandardDeviation have overloads for a range [start, end). StandardDeviation is the square root
 * of the population Variance around that range's Mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.Utilities
{
    public static class StatisticsExtensions
    {
        public static double Maximum(this List<double> values)
        {
            var v = values.ToArray();
            // Enumerable.Max throws InvalidOperationException on an empty list, and so does Min in
            // Minimum; neither has the zero fallback that Mean has.
            double result = v.Max();
            return result;
        }

        public static double Mean(this List<double> values)
        {
            if (values.Count > 0)
            {
                return Mean(values, 0, values.Count);
            }
            return 0.0;
        }

        public static double Mean(this List<double> values, int start, int end)
        {
            double sum = 0.0;
            for (int i = start; i < end; ++i)
            {
                sum += values[i];
            }
            // end is exclusive; when start equals end the division is 0/0, which returns NaN
            // instead of throwing.
            return sum / (end - start);
        }
        
        public static double Minimum(this List<double> values)
        {
            double result = values.ToArray().Min();
            return result;
        }

        public static double StandardDeviation(this List<double> values)
        {
            if (values.Count > 0)
            {
                return StandardDeviation(values, 0, values.Count);
            }
            return 0.0;
        }

        public static double StandardDeviation(this List<double> values, int start, int end)
        {
            double mean = Mean(values, start, end);
            // For example, the values 2, 4 and 6 give mean 4 and variance (4 + 0 + 4) / 3 = 8/3,
            // so the deviation is about 1.633.
            return Math.Sqrt(Variance(values, mean, start, end));
        }

        public static double Variance(this List<double> values)
        {
            // Unlike Mean and StandardDeviation, this overload has no empty-list guard: Mean
            // returns 0, n is 0 and the result is NaN.
            return Variance(values, Mean(values), 0, values.Count);
        }

        public static double Variance(this List<double> values, double mean)
        {
            return Variance(values, mean, 0, values.Count);
        }

        /// <summary>
        /// Divides by n, the population variance, for any range; for example, values 2 and 4 with
        /// mean 3 give 2/2 = 1.
        /// </summary>
        public static double Variance(this List<double> values, double mean, int start, int end)
        {
            double result = 0.0;
            for (int i = start; i < end; ++i)
            {
                result += Math.Pow(values[i] - mean, 2.0);
            }
            int n = end - start;

            /// To get the variance, you simply divide the sum of squares by the population size.
            return result / n;
        }
    }

}
