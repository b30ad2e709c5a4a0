/*
 * Builds the workspace selection menu and, once its markup is loaded, sets a new selection view
 * model as its data context, so each menu instance keeps its own selection state.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Services;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Displays the list of available workspaces to select
    /// </summary>
    public partial class MenuWorkspaceSelectionUI : UserControl
    {
         public MenuWorkspaceSelectionUI()
         {
               InitializeComponent();
               DataContext = new UserControlLib.MenuWorkspaceSelectionUIViewModel();
         }
   }
}
