/*
 * Code-behind that binds a new MessDatenSettingsViewModel and runs its LoadedCommand immediately.
 * As a result, the view model subscribes to window-size events during construction, not on the
 * control's Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.AppEvents;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.VM;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for MessDatenSettings.xaml
    /// </summary>
    public partial class MessDatenSettings : UserControl
    {
        public MessDatenSettings()
        {
            InitializeComponent();
            this.DataContext = new MessDatenSettingsViewModel();
            (DataContext as MessDatenSettingsViewModel)?.LoadedCommand.Execute(null);
        }
    }
}
