/*
 * Extension methods give the maximum, mean, minimum and standard deviation of a chart series, each
 * by first copying the series' point values into a list.
 */
using DraveLio.Interfaces.V1.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraveLio.Charts.Models.Models
{
    public static class SeriesExtensionHelper
    {
        /// <summary>
        /// LINQ Max, and Min below, throw InvalidOperationException when the series has no points.
        /// </summary>
        public static double GetMaximumSeriesDataPoints(this Series series) => GetMeasurementData(series).Max();


        public static double GetMeanSeriesDataPoints(this Series series) => GetMeasurementData(series).Mean();


        public static double GetMinimumSeriesDataPoints(this Series series) => GetMeasurementData(series).Min();


        public static double GetStandardDeviationSeriesDataPoints(this Series series) => GetMeasurementData(series).StandardDeviation();


        /// <summary>
        /// Only YValues[0] of each point is read, so any further Y values per point are ignored;
        /// the list capacity is preset to the point count.
        /// </summary>
        static List<double> GetMeasurementData(Series series)
        {
            var MeasurementData = new List<double>(series.Points.Count);

            for (var i = 0; i < series.Points.Count; i++)
                MeasurementData.Add(series.Points[i].YValues[0]);

            return MeasurementData;
        }
    }
}
