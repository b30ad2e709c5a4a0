/*
 * Area chart series that keeps a reference to the measurement series it draws.
 */
using System.Windows;

using DraveLio.Model;

using Telerik.Windows.Controls.ChartView;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixAreaSeries : AreaSeries, IBrarerixSeries
    {
        public ABrarerixMessReihe MessReihe { get; set; }
    }
}
