using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Export image to directory (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandExportImageToDirectory
    {
        public static RoutedUICommand ExportImageCommand { get; } = new RoutedUICommand("Export image to directory", "ExportImageCommand", typeof(CommandExportImageToDirectory));
    }
}
