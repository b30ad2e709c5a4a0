using System;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Settings of one vertical axis of a charge's line chart. Ymin and Ymax start infinite
    /// (auto scale); YminReal and YmaxReal hold the range of the plotted series.
    /// </summary>
    public class YAxis : BindableBase
    {
        private double m_ymin = double.NegativeInfinity;
        private double m_ymax = double.PositiveInfinity;
        private double m_yminReal;
        private double m_ymaxReal;
        private string m_yLabel;
        private bool m_isYAxisAutoScale = true;

        public double Ymin
        {
            get { return m_ymin; }
            set { SetProperty(ref m_ymin, value); }
        }

        public double Ymax
        {
            get { return m_ymax; }
            set { SetProperty(ref m_ymax, value); }
        }

        public double YminReal
        {
            get { return m_yminReal; }
            set { SetProperty(ref m_yminReal, value); }
        }

        public double YmaxReal
        {
            get { return m_ymaxReal; }
            set { SetProperty(ref m_ymaxReal, value); }
        }

        public string YLabel
        {
            get { return m_yLabel; }
            set { SetProperty(ref m_yLabel, value); }
        }

        public bool IsYAxisAutoScale
        {
            get { return m_isYAxisAutoScale; }
            set { SetProperty(ref m_isYAxisAutoScale, value); }
        }

        /// <summary>
        /// Set once the user has changed the axis in the properties dialog; until then the chart
        /// scales the axis itself.
        /// </summary>
        public bool IsEnableXYPropertiesChanged { get; set; }

        public CStripLines StripLines { get; set; }

        /// <summary>
        /// Takes the real range from the series statistics; null statistics leave it unchanged.
        /// </summary>
        public void UpdateYminYmaxReal(StatisticsData statistics)
        {
            if (statistics == null)
            {
                return;
            }
            YminReal = statistics.Minimum;
            YmaxReal = statistics.Maximum;
        }
    }
}
