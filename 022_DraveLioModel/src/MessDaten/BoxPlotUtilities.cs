/*
 * Computes descriptive statistics for a measurement array; the constructor builds the analysis and
 * calls Analyze at once.
 */
namespace DraveLio.Model.MessDaten
{
    public class BoxPlotUtilities
    {
        public BoxPlotUtilities(double[] measurements)
        {
            DescriptiveStatistics = new DescriptiveStatistics(measurements);
            DescriptiveStatistics.Analyze();
        }

        public DescriptiveStatistics DescriptiveStatistics { get; private set; }
    }
}
