using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Charts.Utilities.Services
{
    /// <summary>
    /// Shows a charge's chart in the separate chart window. The window is the one bound for
    /// IWindowsExternalDisplayChartService (OpenExternalDisplayChartService, a single instance), so
    /// each call loads the given charge into the same window and shows it again.
    /// </summary>
    public class ShowExternalChartDiagramService : IShowExternalChartDiagramService
    {
        public void DisplayExternalWindowDiagram(IBrarerixApplication app, IBrarerixProject project, IBrarerixCharge charge)
        {
            var externalWindow = DialogIoc.Instance.Resolve<IWindowsExternalDisplayChartService>();
            externalWindow.InitializeWindowDisplayChart(app, project, charge);
            externalWindow.Show();
        }
    }
}
