using System.Windows;

namespace DraveLio.Modul.MainGUI.Workspaces
{
    /// <summary>
    /// The window a dialog view model hides, shows and closes.
    /// </summary>
    public interface IWindowDialog
    {
        Visibility Visibility { get; set; }

        void Close();
    }
}
