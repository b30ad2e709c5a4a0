using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Load charge image (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CmdLoadChargeImage
    {
        public static RoutedUICommand LoadChargeImageCommand { get; } = new RoutedUICommand("Load charge image", "LoadChargeImageCommand", typeof(CmdLoadChargeImage));
    }
}
