using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Delete imported image (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandDeleteImportedImage
    {
        public static RoutedUICommand DeleteImportedImage { get; } = new RoutedUICommand("Delete imported image", "DeleteImportedImage", typeof(CommandDeleteImportedImage));
    }
}
