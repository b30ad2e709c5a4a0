using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Import solution from SD card (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CmdImportSolutionFromSDCard
    {
        public static RoutedUICommand ImportSolutionFromSDCardCommand { get; } = new RoutedUICommand("Import solution from SD card", "ImportSolutionFromSDCardCommand", typeof(CmdImportSolutionFromSDCard));
    }
}
