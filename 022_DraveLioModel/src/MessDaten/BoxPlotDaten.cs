/*
 * Carries the summary values of one box in a box plot, together with its axis title, label and
 * range. The constructor fills only the eight statistics, so MainAxisTitle, YAxisLabelLegend and
 * the Y axis limits stay null or 0 until they are set.
 */
namespace DraveLio.Model.MessDaten
{
    public class BoxPlotDaten
    {
        /// <summary>
        /// The arguments put the whiskers before the quartils: the seventh value becomes
        /// LowerQuartil and the eighth UpperQuartil.
        /// </summary>
        public BoxPlotDaten(double minimum, double maximum, double mean, double mediam, double lowerWhisker, double upperWhisker, double unteresQuartil, double oberesQuartil)
        {
            Minimum = minimum;
            Maximum = maximum;
            Mean = mean;
            Mediam = mediam;
            LowerWhisker = lowerWhisker;
            UpperWhisker = upperWhisker;
            LowerQuartil = unteresQuartil;
            UpperQuartil = oberesQuartil;
        }

        public double LowerQuartil { get; set; }

        public double LowerWhisker { get; set; }

        public string MainAxisTitle { get; set; }

        public double Maximum { get; set; }

        public double Mean { get; set; }

        public double Mediam { get; set; }

        public double Minimum { get; set; }

        public double UpperQuartil { get; set; }

        public double UpperWhisker { get; set; }

        public string YAxisLabelLegend { get; set; }

        public double YAxisMaximum { get; set; }

        public double YAxisMinimum { get; set; }
    }
}
