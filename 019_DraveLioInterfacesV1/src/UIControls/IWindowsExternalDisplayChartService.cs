using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// The separate window that shows the chart of a charge, e.g. on a second display.
    /// </summary>
    public interface IWindowsExternalDisplayChartService
    {
        void InitializeWindowDisplayChart(IBrarerixApplication app, IBrarerixProject project, IBrarerixCharge charge);

        void Show();

        void Hide();
    }
}
