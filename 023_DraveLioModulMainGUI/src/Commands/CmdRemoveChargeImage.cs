using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Remove charge image (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CmdRemoveChargeImage
    {
        public static RoutedUICommand RemoveChargeImageCommand { get; } = new RoutedUICommand("Remove charge image", "RemoveChargeImageCommand", typeof(CmdRemoveChargeImage));
    }
}
