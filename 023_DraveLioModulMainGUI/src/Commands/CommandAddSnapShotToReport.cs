using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Add snapshot to report (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandAddSnapShotToReport
    {
        public static RoutedUICommand AddSnapShotToReportCommand { get; } = new RoutedUICommand("Add snapshot to report", "AddSnapShotToReportCommand", typeof(CommandAddSnapShotToReport));
    }
}
