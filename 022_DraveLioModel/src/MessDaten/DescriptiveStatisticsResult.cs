namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// The figures DescriptiveStatistics.Analyze computes.
    /// </summary>
    public class DescriptiveStatisticsResult
    {
        public int Count { get; set; }

        public double Min { get; set; } = double.NaN;

        public double Max { get; set; } = double.NaN;

        public double Mean { get; set; } = double.NaN;

        public double Median { get; set; } = double.NaN;

        public double FirstQuartile { get; set; } = double.NaN;

        public double ThirdQuartile { get; set; } = double.NaN;
    }
}
