using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.Utilities
{
    public static class Numpy
    {
        /// <summary>
        /// An array starting at 'start' with 'count' consecutive values
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static IEnumerable<double> Arange(double start, int count)
        {
            // start is cut to an integer, so 2.7 starts at 2; the values count up by 1.
            return Enumerable.Range((int)start, count).Select(v => (double)v);
        }
        /// <summary>
        /// Return evenly spaced numbers over a specified interval.
        /// 
        /// Returns num evenly spaced samples, calculated over the interval [start, stop].
        /// </summary>
        /// <param name="stop"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static IEnumerable<double> LinSpace(double start, double stop, int num, bool endpoint=true)
        {
            var result = new List<double>();
            if (num <= 0)
            {
                return result;
            }
            if (endpoint)
            {
                // With one sample and the endpoint included, the result is just start, which
                // avoids dividing by zero.
                if (num == 1)
                {
                    return new List<double>() { start };
                }
                // With endpoint the step is (stop-start)/(num-1), e.g. 0..10 with 5 gives 0, 2.5,
                // 5, 7.5, 10.
                var step = ((stop - start) / ((double)num - 1));
                result = Numpy.Arange(0, num).Select(v => (v * step) + start).ToList();
            }
            else
            {
                // Without endpoint the step is (stop-start)/num, e.g. 0..10 with 5 gives 0, 2, 4,
                // 6, 8.
                var step = (stop - start) / num;
                result = Numpy.Arange(0, num).Select(v => (v * step) + start).ToList();
            }

            return result;

        }
        /// <summary>
        /// Return numbers spaced evenly on a log scale.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="stop"></param>
        /// <param name="num"></param>
        /// <param name="endpoint"></param>
        /// <param name="numericBase"></param>
        /// <returns></returns>
        public static IEnumerable<double> LogSpace(double start, double stop, int num, bool endpoint = true, double numericBase = 10.0)
        {
            // Start and stop are exponents: LogSpace(0, 2, 3) gives 1, 10, 100.
            return Power(Numpy.LinSpace(start, stop, num, endpoint), numericBase);
        }
        /// <summary>
        /// Raises baseValue to each of the given exponents, element-wise.
        /// </summary>
        /// <param name="exponents"></param>
        /// <returns></returns>
        public static IEnumerable<double> Power(IEnumerable<double> exponents, double baseValue = 10.0)
        {
            // Runs lazily, so the exponents are read only when the result is enumerated.
            return exponents.Select(v => Math.Pow(baseValue, v));
        }
    }
}
