/*
 * Switches the main tab control to the tab that matches the selected batch's display mode when the
 * view model reports a relevant property change. DispayTabControlHelperFcn is the entry point and
 * moves the work onto the main window thread when needed. OnDisplayMode takes the tab control and
 * view model out of the user control. HandleSetBrarerixAppDisplayMode filters on the property
 * name, cleans data and maps the mode to a tab type. SetActualSelectedTabItem then selects the
 * first tab of that type.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.Commands
{
    public class DataViewDisplayModeHandlerMethods
    {
        public static void HandleSetBrarerixAppDisplayMode(PropertyChangedEventArgs e, ApplicationViewModel viewModel, TabControlBrarerix _tabcontrol)
        {
            bool isActionSetDataView = viewModel.ActionCommand == EAction.SetDataView;
            // && binds tighter than ||, so a DataDisplayMode change is handled only while
            // ActionCommand is SetDataView, but a CurrentProject change is handled whatever the
            // action is.
            if (e.PropertyName.Equals("DataDisplayMode") && isActionSetDataView || e.PropertyName.Equals("CurrentProject"))
            {
                // Data is cleaned on every accepted change, before the new tab is chosen.
                viewModel.StartCommand(EAction.CLEAN_DATA);
                ECloseableType eType = ECloseableType.POST_VIEW;
                // Without a selected batch the switch falls through to the default tab.
                switch (viewModel.SelectedCharge?.DataDisplayMode)
                {
                    case EDataDisplayMode.ImEmitEmpfangenStaement:
                        eType = ECloseableType.POST_VIEW;
                        break;

                    case EDataDisplayMode.ScHemeSmitteilerKlient:
                        eType = ECloseableType.CLIENTS_SCHEMAS;
                        break;

                    case EDataDisplayMode.DataViewer:
                        eType = ECloseableType.DATA_VIEW;
                        break;

                    case EDataDisplayMode.DeviceTab:
                        eType = ECloseableType.DEVICE_TAB;
                        break;

                    case EDataDisplayMode.Chart:
                        eType = ECloseableType.CHART_VIEW;
                        break;

                    case EDataDisplayMode.Raster:
                        eType = ECloseableType.GRID_TAB;
                        break;

                    // Any mode not named above lands on POST_VIEW, the same tab as
                    // ImEmitEmpfangenStaement.
                    default:
                        eType = ECloseableType.POST_VIEW;
                        break;
                }
                SetActualSelectedTabItem(_tabcontrol, eType, viewModel);
            }
        }

        public static void SetActualSelectedTabItem(TabControlBrarerix tabcontrol, ECloseableType ecloseableType, ApplicationViewModel viewModel)
        {
            // Without the outer control or its inner tab control nothing happens, not even the
            // SetOpenSelectedTabItems command.
            if (!(tabcontrol != null && tabcontrol.tabControlBrarerix != null))
            {
                return;
            }
            // The open-tabs command starts only when a batch is selected in the current project,
            // reached through BrarerixApp rather than through viewModel.SelectedCharge.
            if (viewModel != null && viewModel.BrarerixApp != null && viewModel.BrarerixApp.CurrentProject != null && viewModel.BrarerixApp.CurrentProject.SelectedCharge != null && viewModel.BrarerixApp.CurrentProject.SelectedCharge != null)
            {
                viewModel.StartCommand(EAction.SetOpenSelectedTabItems);
            }
            // Items that are not CloseableBrarerixTabItem are skipped and the first item with a
            // matching EImageType is selected; if no item matches, the current selection stays.
            foreach (var item in tabcontrol.tabControlBrarerix.Items)
            {
                var tabitem = item as CloseableBrarerixTabItem;
                if (tabitem != null && tabitem.EImageType == ecloseableType)
                {
                    tabcontrol.tabControlBrarerix.SelectedItem = tabitem;
                    return;
                }
            }
        }

        internal static async Task DispayTabControlHelperFcn(UserControl dataviewModeUI, PropertyChangedEventArgs e)
        {
            //Its work thread not UI-Thread
            if (AppDataContext.IsThreadNotInMainWindowsThread()) //Thread-Changing
            {
                // Off the main window thread the call is queued through AppDataContext and
                // awaited, so the controls are only touched on that thread.
                await AppDataContext.BeginInvoke(new Action(() =>
                {
                    OnDisplayMode(dataviewModeUI, e);
                }));
                return;
            }
            OnDisplayMode(dataviewModeUI, e);
        }

        private static void OnDisplayMode(UserControl dataviewModeUI, PropertyChangedEventArgs e)
        {
            // The tab control is carried in the user control's Tag and the view model in its
            // DataContext; if either is missing or of another type, the change is ignored.
            var m_tabcontrol = dataviewModeUI.Tag as TabControlBrarerix;
            var vm = dataviewModeUI.DataContext as ApplicationViewModel;
            if (vm == null || m_tabcontrol == null) return;
            HandleSetBrarerixAppDisplayMode(e, vm, m_tabcontrol);
        }
    }
}
