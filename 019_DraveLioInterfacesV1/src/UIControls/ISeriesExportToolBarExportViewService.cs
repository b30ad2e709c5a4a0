using DraveLio.Interfaces.V1.ChartModels;

namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// The export and zoom toolbar shown above a line chart.
    /// </summary>
    public interface ISeriesExportToolBarExportViewService
    {
        /// <summary>
        /// The chart the toolbar works on.
        /// </summary>
        IBrarerixRadChartViewViewModel RadChartViewViewModel { get; set; }

        ISeriesToolBarExportViewViewModel ToolBarExportViewModel { get; }

        void InitializeView();

        void SetZoomMenuViewIndex(int index);
    }
}
