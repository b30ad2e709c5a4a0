using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Rows and columns labels (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CommandColumnsRowsLabels
    {
        public static RoutedUICommand AddColumnsRowsLabels { get; } = new RoutedUICommand("Rows and columns labels", "AddColumnsRowsLabels", typeof(CommandColumnsRowsLabels));
    }
}
