/*
 * A Telerik linear axis with zero margin, a 2.5 line thickness and medium font weight, optionally
 * named, carrying two flags that only this assembly can set.
 */
using System.Windows;
using Telerik.Windows.Controls.ChartView;

namespace DraveLio.Charts.Core.Utilities.components
{
    public class GLinearAxis : LinearAxis
    {
        public GLinearAxis()
        {
            this.Margin = new Thickness(0.0);
            this.LineThickness = 2.5; // default value
            this.FontWeight = System.Windows.FontWeights.Medium;
        }

        public GLinearAxis(string axisName) : this()
        {
            this.Name = axisName;
        }

        /// <summary>
        /// ChartUtilities sets this to true after styling the axis in a series colour.
        /// </summary>
        public bool IsCustomBorderColorAlreadySet { get; internal set; }
        public bool IsSeriesAlreadyPlot { get; internal set; }
    }
}
