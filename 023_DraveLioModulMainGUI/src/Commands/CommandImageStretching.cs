using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Image stretching (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandImageStretching
    {
        public static RoutedUICommand ImageStretchingCommand { get; } = new RoutedUICommand("Image stretching", "ImageStretchingCommand", typeof(CommandImageStretching));
    }
}
