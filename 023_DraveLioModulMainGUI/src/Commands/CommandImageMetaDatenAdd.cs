using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Image metadata (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandImageMetaDatenAdd
    {
        public static RoutedUICommand ImageMetaDataAddCommand { get; } = new RoutedUICommand("Image metadata", "ImageMetaDataAddCommand", typeof(CommandImageMetaDatenAdd));
    }
}
