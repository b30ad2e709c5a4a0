using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Copy to clipboard (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandCopyToClipBoard
    {
        public static RoutedUICommand CopyToClipBoardCommand { get; } = new RoutedUICommand("Copy to clipboard", "CopyToClipBoardCommand", typeof(CommandCopyToClipBoard));
    }
}
