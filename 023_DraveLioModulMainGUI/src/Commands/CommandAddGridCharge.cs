using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Add grid to charge image (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandAddGridCharge
    {
        public static RoutedUICommand AddGridChargeImageCommand { get; } = new RoutedUICommand("Add grid to charge image", "AddGridChargeImageCommand", typeof(CommandAddGridCharge));
    }
}
