using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Assign image to a charge (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandImageZuordnenZuEinerCharge
    {
        public static RoutedUICommand ImageZuordnenZuEinerChargeCommand { get; } = new RoutedUICommand("Assign image to a charge", "ImageZuordnenZuEinerChargeCommand", typeof(CommandImageZuordnenZuEinerCharge));
    }
}
