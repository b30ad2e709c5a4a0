using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Routed command of the main window: Add project (bound in BrarerixMainWindowViewModel.CommandInit).
    /// </summary>
    public static class CmdProjectAdd
    {
        public static RoutedUICommand AddProjectCommand { get; } = new RoutedUICommand("Add project", "AddProjectCommand", typeof(CmdProjectAdd));
    }
}
