using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Opens the chart of a charge in the separate chart window.
    /// </summary>
    public interface IShowExternalChartDiagramService
    {
        void DisplayExternalWindowDiagram(IBrarerixApplication app, IBrarerixProject project, IBrarerixCharge charge);
    }
}
