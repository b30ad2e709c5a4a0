/*
 * Hosts a Windows Forms chart inside a WPF user control. The constructor builds a column chart
 * with two fixed data points and hands it to the windowsFormsHost declared in the XAML. The chart
 * is created once per control instance and kept in barChart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraveLio.Extension.Utilities.ChartsModel
{
    /// <summary>
    /// Interaction logic for GridFormBarChartView.xaml
    /// </summary>
    public partial class GridFormBarChartView : UserControl
    {
        #region Members

        Chart barChart;

        #endregion
        public GridFormBarChartView()
        {
            // Must run first so that windowsFormsHost exists before its Child is set.
            InitializeComponent();
            windowsFormsHost.Child = LoadBarChart(); 
        }

        /// <summary>
        /// Each point's explicit Color overrides the Fire palette, and Label prints its value on
        /// the column. LegendText shows nothing, because the series is hidden from the legend and
        /// no Legend is added.
        /// </summary>
        Chart LoadBarChart()
        {
            barChart = new Chart();
            barChart.BackColor = System.Drawing.Color.LightYellow;
            barChart.Palette = ChartColorPalette.Fire;
            barChart.ChartAreas.Add(new ChartArea("ChartArea1"));

            Series theBarSeries = new Series
            {
                Name = "series2",
                IsVisibleInLegend = false,
                ChartType = SeriesChartType.Column
            };

            barChart.Series.Add(theBarSeries);

            theBarSeries.Points.Add(new double[] { 70000 });
            DataPoint DtPoint = theBarSeries.Points[0];
            DtPoint.Color = System.Drawing.Color.Red;
            DtPoint.AxisLabel = "Jane Sample";
            DtPoint.LegendText = "Jane Sample";
            DtPoint.Label = "70000";

            theBarSeries.Points.Add(new double[] { 30000 });
            DataPoint DtPoint1 = theBarSeries.Points[1];
            DtPoint1.Color = System.Drawing.Color.Yellow;
            DtPoint1.AxisLabel = "ABC XYZ";
            DtPoint1.LegendText = "ABC XYZ";
            DtPoint1.Label = "30000";

            // Requests a repaint so the points added after creation are drawn.
            barChart.Invalidate();

            return barChart;
        }
    }
}
