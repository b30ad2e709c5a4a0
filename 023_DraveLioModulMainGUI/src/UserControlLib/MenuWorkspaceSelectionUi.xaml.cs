/*
 * Code-behind for a workspace selection control. Its constructor loads the XAML and binds a new
 * MenuWorkspaceSelectionUiViewModel, which reads the workspace list from the IoC container while
 * it is being constructed.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.AppEvents;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaktionslogik für MenuWorkspaceSelectionUi.xaml
    /// </summary>
    public partial class MenuWorkspaceSelectionUi : UserControl
    {
        public MenuWorkspaceSelectionUi()
        {
            InitializeComponent();
            this.DataContext = new MenuWorkspaceSelectionUiViewModel();
        }
    }
}
