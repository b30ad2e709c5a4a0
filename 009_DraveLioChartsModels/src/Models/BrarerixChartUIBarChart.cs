/*
 * A user control that fills itself with one docked chart, created by the designer code, and
 * exposes it; a static helper styles the secondary Y axis of any chart area passed in.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraveLio.Charts.Models.Models
{
    public partial class BrarerixChartUIBarChart : UserControl

    {
        public BrarerixChartUIBarChart() => InitializeComponent();

        /// <summary>
        /// Read-only access to the designer-created chart, so callers can add series or change
        /// areas without touching the private field.
        /// </summary>
        public Chart ChartBarPlotUI => ChartBarPlot;

        public static void SetYAxis2GridProperties(ChartArea mainChartArea)
        {
            mainChartArea.AxisY2.MajorGrid.Enabled = true;
            mainChartArea.AxisY2.MinorGrid.Enabled = true;
            mainChartArea.AxisY2.LineColor = Color.Transparent;
            mainChartArea.AxisY2.Enabled = AxisEnabled.Auto;
            mainChartArea.AxisY2.LineWidth = 1;
            // This assignment overrides the one above, so the major grid ends disabled; the minor
            // grid stays enabled but with zero line width.
            mainChartArea.AxisY2.MajorGrid.Enabled = false;
            mainChartArea.AxisY2.MinorGrid.LineWidth = 0;
            mainChartArea.AxisY2.MajorGrid.LineWidth = 0;
            mainChartArea.AxisY2.MajorTickMark.LineColor = Color.Gray;
        }
    }
}
