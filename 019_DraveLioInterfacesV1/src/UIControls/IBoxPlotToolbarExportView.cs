using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// The export toolbar shown above a box plot chart.
    /// </summary>
    public interface IBoxPlotToolbarExportView
    {
        /// <summary>
        /// The element that holds the box plot chart; null until it is set.
        /// </summary>
        object BoxPlotChartArea { get; }

        void SetBoxPlotChartArea(object boxPlotChartArea);

        void SetCurrentCharge(IBrarerixCharge charge);

        void SetCurrentProject(IBrarerixProject project);

        void InitializeSelectedComboBoxItem();
    }
}
