/*
 * Point chart series that keeps a reference to the measurement series it draws.
 */
using DraveLio.Model;

using Telerik.Windows.Controls.ChartView;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixPointSeries : PointSeries, IBrarerixSeries
    {
        public ABrarerixMessReihe MessReihe { get; set; }
    }
}
