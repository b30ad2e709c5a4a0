/*
 * Keeps one shared, statically held instance of each closeable tab item shown in the main CH17 tab
 * control, and builds each tab's content lazily from the application view model or the DialogIoc
 * container. Callers read a tab through its property, which creates or refreshes the content, then
 * pass it to MainTabControlAddTabItem. That method checks for a duplicate, adds and selects the
 * tab, and collapses every unselected header except the firmware and USB log tabs. While a
 * firmware upgrade runs, only the firmware tab can be added. The same static state also sets the
 * main window title from the solution name on the UI thread and holds lazily created project views
 * and a reusable window.
 */
using DraveLio.BarCharts.Utilities;
using DraveLio.bootstrapper.util;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Charts.Models;
using DraveLio.Charts.Utilities.datagridview;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.ChargeViews;
using DraveLio.Core.UserControls.Library.ChargeViews.ChargeViewTabItemHeaders;
using DraveLio.Core.UserControls.Library.BrarerixCh17Device;
using DraveLio.Core.UserControls.Library.ImportedCH17Images;
using DraveLio.Core.UserControls.Library.ProjectControls;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.ViewsServices;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.Charts;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.Modul.MainGUI.TabItemsMainView;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraveLio.Modul.MainGUI {
    /// <summary>
    /// All members are static, so every tab item, view and window here is shared across the
    /// application. A tab that is reopened later keeps whatever content and state it had when it
    /// was last shown, unless its property rebuilds it or a setter replaces it.
    /// </summary>
    public class PlugInUserControlReferences
    {
        public static string TabPageMeasurementSettingsName
        {
            get { return "tabpageMeasurementDataGrid"; }
        }
        /// <summary>
        /// Created at type initialization; MainAddProject recreates it only if the field becomes
        /// null.
        /// </summary>
        private static AddaNewProjectWpf m_AddaNewProjectWpf = new AddaNewProjectWpf();
        private static TabControlProjectProperties m_tabControlPrjProperties = new TabControlProjectProperties();
        /// <summary>
        /// ID strings for the tab items below. The comparisons in IsSelectedTabItemChargeData,
        /// SetTabItemVisibleIfConditionsMatches and SetIndexOfActualInsertedTabItem use these
        /// values, not the field names, so TABITEM_MESSGRID_MODE_HEADER matches the ID
        /// "MESSGRID_MODE_HEADER".
        /// </summary>
        private static string TABITEM_CHARGE_SETTINGS_DISPLAY_MODE = "TABITEM_CHARGE_SETTINGS_DISPLAY_MODE";
        private static string TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE = "TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE";
        private static string TABITEM_PROJECT_FOLDER_IMPORTED_IMAGES = "TABITEM_PROJECT_FOLDER_IMPORTED_IMAGES";
        private static string TABITEM_BAR_CHART_DISPLAY_MODE = "TABITEM_BAR_CHART_DISPLAY_MODE";
        private static string TABITEM_DATATABLE_MODE_TELERIK = "TABITEM_DATATABLE_MODE_TELERIK";
        private static string TABITEM_MESSGRID_MODE_HEADER = "MESSGRID_MODE_HEADER";
        private static string TABITEM_MESSGRID_WITH_BARS = "TABITEM_MESSGRID_WITH_BARS";
        public static string TABITEM_USB_LOG_VIEWER = "TABITEM_USB_LOG_VIEWER";
        private static string TABITEM_USER_DOCUMENTATION = "TABITEM_USER_DOCUMENTATION";
        private static string TABITEM_PELNONO_DEVICES_DOCUMENTATION = "TABITEM_PELNONO_DEVICE_DOCUMENTATION";
        public static string TABITEM_CHARGE_FIRMWARE_UI = "TABITEM_CHARGE_FIRMWARE_UI";
        public static string TABITEM_CHARGE_REPORT = "TABITEM_CHARGE_REPORT";
        /// <summary>
        /// Each tab item is created once, at type initialization, with its ID and icon type but no
        /// content; its property below fills the content on first access. Because the same object
        /// is reused, IsTabItemAlreadyExists finds it when it is added a second time.
        /// </summary>
        private static CloseableBrarerixTabItem m_tabItemEcloseableFirmwareUI = new CloseableBrarerixTabItem(TABITEM_CHARGE_FIRMWARE_UI, ECloseableType.PageImageUsbFirmwareUpdateTabItem);
        private static CloseableBrarerixTabItem m_tabItemBrarerixECloseableUsbLogViewer = new CloseableBrarerixTabItem(TABITEM_USB_LOG_VIEWER, ECloseableType.PageBulbIcon);
        private static CloseableBrarerixTabItem m_tabItemBrarerixECloseableChargeConfigDataDisplay = new CloseableBrarerixTabItem(TABITEM_CHARGE_SETTINGS_DISPLAY_MODE, ECloseableType.PageImageFolder);
        /// <summary>
        /// This item and the next share one ID and icon type. SetIndexOfActualInsertedTabItem
        /// matches by exactly those two values, so it selects whichever of the two comes first in
        /// the tab control.
        /// </summary>
        private static CloseableBrarerixTabItem m_tabItemECloseableBarChart = new CloseableBrarerixTabItem(TABITEM_BAR_CHART_DISPLAY_MODE, ECloseableType.PageBarChart);
        private static CloseableBrarerixTabItem m_tabItemECloseableTelerikBarChart = new CloseableBrarerixTabItem(TABITEM_BAR_CHART_DISPLAY_MODE, ECloseableType.PageBarChart);
        private static CloseableBrarerixTabItem m_TabitemChargeTelerikDataGridModeDisplay = new CloseableBrarerixTabItem(TABITEM_DATATABLE_MODE_TELERIK, ECloseableType.PageSpreadSheetWithTableTelerik);
        private static CloseableBrarerixTabItem m_TabitemChargeDataGridMessMode = new CloseableBrarerixTabItem(TABITEM_MESSGRID_MODE_HEADER, ECloseableType.PageSreadSheetWithoutTable);
        private static CloseableBrarerixTabItem m_TabitemUserDocumentation = new CloseableBrarerixTabItem(TABITEM_USER_DOCUMENTATION, ECloseableType.PageDocumentation);
        private static CloseableBrarerixTabItem m_TabitemPelnonoUserDocumentation = new CloseableBrarerixTabItem(TABITEM_PELNONO_DEVICES_DOCUMENTATION, ECloseableType.PageDocumentation);
        private static CloseableBrarerixTabItem m_TabitemGridModeWithBars = new CloseableBrarerixTabItem(TABITEM_MESSGRID_WITH_BARS, ECloseableType.PageSpreadSheedWithBarChart);
        /// <summary>
        /// Like the two bar chart items, these two line chart items share both ID and icon type.
        /// </summary>
        private static CloseableBrarerixTabItem m_TabItemBrarerixECloseableTelerikLineChartView_OLD = new CloseableBrarerixTabItem(TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE, ECloseableType.PageTelerikLineChartView);
        private static CloseableBrarerixTabItem m_TabItemBrarerixECloseableTelerikLineChartView = new CloseableBrarerixTabItem(TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE, ECloseableType.PageTelerikLineChartView);
        public static string TABITEM_BOX_PLOT_CHART = "TABITEM_BOX_PLOT_CHART";
        private static CloseableBrarerixTabItem m_tabItemEcloseableBoxPlot = new CloseableBrarerixTabItem(TABITEM_BOX_PLOT_CHART, ECloseableType.PageTelerikBoxPlotChart);
       private static CloseableBrarerixTabItem m_TabItemProjectFolderImages = new CloseableBrarerixTabItem(TABITEM_PROJECT_FOLDER_IMPORTED_IMAGES, ECloseableType.PageDocumentation);

        private static CloseableBrarerixTabItem m_TabItemChargeReport = new CloseableBrarerixTabItem(TABITEM_CHARGE_REPORT, ECloseableType.PageChargeReport);

        /// <summary>
        /// Backing field for the window property; the Closed handler resets it to null when that
        /// window closes.
        /// </summary>
        private static Window m_window;

        public static CloseableBrarerixTabItem TabItemCloseable
        {
            get
            {
                return m_tabitem;
            }

            set
            {
                m_tabitem = value;
            }
        }

        public static TabPageMeasurementSettings TabPageMeasurementSettings
        {
            get
            {
                return m_tabPageMeasurementSettings;
            }

            set
            {
                m_tabPageMeasurementSettings = value;
            }
        }

      

        /// <summary>
        /// Creates a Window on first access and hooks Closed so the field is cleared. A closed WPF
        /// window can't be shown again, so the next access builds a new one. A window assigned
        /// through the setter gets no Closed handler, so it stays in the field after it closes.
        /// </summary>
        public static Window window
        {
            get
            {
                if (m_window == null)
                {
                    m_window = new Window();

                    m_window.Closed += m_window_Closed;
                }
                return m_window;
            }

            set
            {
                m_window = value;
            }
        }

        /// <summary>
        /// Unhooks itself and clears the field, so the next read of window creates and hooks a new
        /// window.
        /// </summary>
        private static void m_window_Closed(object sender, EventArgs e)
        {  
            m_window.Closed -= m_window_Closed;
            m_window = null;
        }    

        /// <summary>
        /// Set only through ReferencesModel, which never stores null.
        /// </summary>
        static AppDataContext m_referenceModel;
        private static CloseableBrarerixTabItem m_tabitem;
        private static TabPageMeasurementSettings m_tabPageMeasurementSettings;
        /// <summary>
        /// Caches the last value read by BrarerixApp, so that property can still return it when
        /// reading the view model fails.
        /// </summary>
        private static BrarerixApplication m_brarerixApp;

        /// <summary>
        /// Sets the title only when the current app has exactly zero projects and no unzip is
        /// running. If ViewModel, BrarerixApp or BrarerixProjects is null, the null-conditional
        /// chain yields null, null == 0 is false, and nothing happens.
        /// </summary>
        internal static void InitializesDeviceBoundToSolution()
        {
            if (ViewModel?.BrarerixApp?.BrarerixProjects?.Count == 0 && !AppDataContext.IsUnZipOperationStarted)
            {
                SetMainWindowApplicationTitle(ViewModel);
            }
        }

        /// <summary>
        /// Initializes the lower buttons visibility.
        /// </summary>
        /// 
        private static void InitializeLowerButtonsVisibility()
        {
            //visibility of lower ProjectBar buttons


            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.btnProjectBack.IsEnabled = false;
            // Each MainAddProject read also resets that control's DataContext to ViewModel.
            // Together these lines put the lower bar in its first-step state: back is disabled and
            // its icon hidden, next is enabled and shown. Hidden, unlike Collapsed, keeps the back
            // icon's layout space.
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.imgback.IsEnabled = false;
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.imgback.Visibility = Visibility.Hidden;
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.btnProjectNext.Visibility = Visibility.Visible;
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.btnProjectNext.IsEnabled = true;
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.imgNext.IsEnabled = true;
            PlugInUserControlReferences.MainAddProject.projectMenuLowerBar.imgNext.Visibility = Visibility.Visible;
        }
        #region Controls, Service , STaticLinks

        /// <summary>
        /// Adds the firmware update tab and selects it by default. A null view model returns before
        /// anything is touched.
        /// </summary>
        public static void CommandTabControlFirmwareUpdate(ApplicationViewModel viewmodel, bool shouldSetTabItemAsSelected = true)
        {
            if (viewmodel == null)
            {
                return;
            }

            // With no tabs open, the firmware tab is always selected, whatever the caller asked,
            // so the new tab becomes the one shown.
            if(DialogViewsState.CH17Views.TabControlMainUI.Items.Count == 0)
            {
                shouldSetTabItemAsSelected = true;
            }

            // Reading this property may build or rebuild the firmware view (see
            // TabItemEcloseableFirmwareUI) before the tab is enabled and added.
            var tabIteFirmware = TabItemEcloseableFirmwareUI;
            tabIteFirmware.IsEnabled = true;
            MainTabControlAddTabItem(tabIteFirmware, shouldSetTabItemAsSelected);

            // Set after the add call, so it is set even when the tab was already in the control
            // and was not added again.
            tabIteFirmware.ShouldCheckCloseableItem = true;
        }


        public static AddaNewProjectWpf MainAddProject
        {
            get
            {
                if (m_AddaNewProjectWpf == null)
                {
                    m_AddaNewProjectWpf = new AddaNewProjectWpf();
                }
                // Every read reassigns DataContext, so the control's bindings follow the current
                // ViewModel even when the instance is reused.
                m_AddaNewProjectWpf.DataContext = ViewModel;
                return m_AddaNewProjectWpf;
            }
        }

        public static BrarerixApplication BrarerixApp
        {
            get 
            {
                try
                {
                    // If this throws, for example when Application.Current isn't an App and
                    // ViewModel dereferences null, the error is logged and the previously cached
                    // value is returned. That value may be null.
                    m_brarerixApp = ViewModel.BrarerixApp;
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("BrarerixApp(101)", ex, "");
                }

                return m_brarerixApp;
            }
        }

        public static ApplicationViewModel ViewModel
        {
            get
            {
                // The as cast gives null for any application object that isn't an App, and the
                // next line then throws NullReferenceException.
                var viewModel = Application.Current as App;
                return viewModel.ViewModel;
            }
        }

        public static AppDataContext ReferencesModel
        {
            get
            {
                return m_referenceModel;
            }
            set
            {
                // Null assignments are ignored, so once the field is set it can't be cleared
                // through this property.
                if (value != null)
                {
                    m_referenceModel = value;
                }
            }
        }

        public static CreateNewProjectView UIProjectContent
        {
            // Every get builds a new CreateNewProjectView and overwrites the field. A value stored
            // through the setter is therefore replaced on the next read, and two reads return
            // different instances.
            get { m_addProject = new CreateNewProjectView(); return m_addProject; }
            set { m_addProject = value; }
        }

        static CreateNewProjectView m_addProject;
        static UserControlProjectContentView m_usercontent;
        /// <summary>
        /// Created once on demand. IsViewInEditMode is set to true only at creation, so a view
        /// assigned through the setter keeps its own mode.
        /// </summary>
        public static UserControlProjectContentView ProjectSelectContent
        {
            get
            {
                if (m_usercontent == null)
                {
                    m_usercontent = new UserControlProjectContentView();
                    m_usercontent.IsViewInEditMode = true;
                }
                return m_usercontent;
            }
            set { m_usercontent = value; }
        }
        #endregion Controls
        /// <summary>
        /// This method sets the title og MainTitle.
        /// Only if Device is connected and SolutionName is set, the new Name is displayed as MainTitle
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        public static void SetMainWindowApplicationTitle(ApplicationViewModel viewModel)
        {
            // Header initialization runs on the calling thread; only the title update goes to the
            // UI thread. Off that thread, the update is handed to AppDataContext.BeginInvoke
            // instead of running inline, because window properties must be touched on the thread
            // that owns the window.
            var app = viewModel?.BrarerixApp;
            app?.InitializeDraveLioHeader();

            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() => UpdateMainViewProperties(viewModel)));
            }
            else
            {
                UpdateMainViewProperties(viewModel);
            }
        }

        /// <summary>
        /// Resolved from the DialogIoc container on every access rather than cached.
        /// </summary>
        private static IHydrometteCH17DevicesService Service
        {
            get
            {
                return DialogIoc.Instance.Resolve<IHydrometteCH17DevicesService>();
            }
        }

        /// <summary>
        /// The title changes only when a CH17 USB device is connected and the main window view
        /// model exists. Example: with no device connected, the title stays as it was even if
        /// NameSolution has changed.
        /// </summary>
        private static void UpdateMainViewProperties(ApplicationViewModel viewModel)
        {
            if (Service.DeviceManager.IsCH17UsbDeviceConnected && viewModel.ViewModelMainWindow != null)
            {
                DialogViewsState.MainWindow.Title = viewModel?.BrarerixApp?.NameSolution;
            }
        }

        /// <summary>
        /// Builds a new firmware control when none exists or when the main view model's
        /// IsCh17DeviceFirmWareUpdateViewLoaded flag is false, then sets that flag to true.
        /// GetValueOrDefault(true) treats a missing main view model as loaded. Trace: flag false
        /// gives a new control and sets the flag; the next read finds the flag true and reuses that
        /// control.
        /// </summary>
        public static Ch17DeviceFirmWareUpdateUI DeviceFirwareUpdateUserControl
        {
            get
            {

                bool isCh17DeviceFirmWareUpdateViewLoaded = (AppDataContext.MainViewModel?.IsCh17DeviceFirmWareUpdateViewLoaded).GetValueOrDefault(true);
                if (m_deviceFirmwareUpdateUI == null || !isCh17DeviceFirmWareUpdateViewLoaded)
                {
                    m_deviceFirmwareUpdateUI =  new Ch17DeviceFirmWareUpdateUI(AppDataContext.MainViewModel);
                    AppDataContext.MainViewModel.IsCh17DeviceFirmWareUpdateViewLoaded = true;
                }

               

                return m_deviceFirmwareUpdateUI;
            }
        }
        
        private static Ch17DeviceFirmWareUpdateUI m_deviceFirmwareUpdateUI;

        /// <summary>
        /// Removes the item without first checking that the control holds it;
        /// RemoveCloseableTabItemIfExists is the checked variant.
        /// </summary>
        internal static void RemoveCloseableTabItemControl(CloseableBrarerixTabItem tabItem)
        {
            DialogViewsState.CH17Views.TabControlMainUI.Items.Remove(tabItem);
        }

        internal static void RemoveCloseableTabItemIfExists(CloseableBrarerixTabItem tabItem)
        {
            // The membership check means an item that isn't in the control is left alone.
            if (DialogViewsState.CH17Views.TabControlMainUI.Items.Contains(tabItem))
            {
                DialogViewsState.CH17Views.TabControlMainUI.Items.Remove(tabItem);
            }
        }

        /// <summary>
        /// Steps run in order: the firmware block, then the duplicate check and add, then
        /// selection, then the header visibility pass. The visibility pass reads IsSelected, so it
        /// has to follow selection. Any exception is logged and the remaining steps are skipped.
        /// </summary>
        internal static void MainTabControlAddTabItem(CloseableBrarerixTabItem tabItemCloseable, bool shouldSetTabItemAsSelected = true)
        {
            // During a firmware upgrade every tab except the firmware tab is refused, and the tab
            // control is left untouched.
            if (IsFirmwareUpdating(tabItemCloseable))
            {
                return;
            }

            try
            {
                bool isImportExportTaskStarted = AppDataContext.MainViewModel?.IsUsbBackgroundTaskRunning == true;

                CloseableBrarerixTabItem listeOfElementsToBeRemoved = null;
                var elementTabControl = DialogViewsState.CH17Views.TabControlMainUI;
                // The tab control is made visible on every call, even when the tab already exists
                // and nothing is added.
                elementTabControl.Visibility = Visibility.Visible;

                // Duplicates are found by icon type and Name, not by reference. When a match
                // exists it stays in place and the passed object isn't added.
                if (!IsTabItemAlreadyExists(tabItemCloseable,out listeOfElementsToBeRemoved))
                {
                    elementTabControl.Items.Add(tabItemCloseable);

                }

                // When shouldSetTabItemAsSelected is false, the tab is added but the current
                // selection stays.
                if (shouldSetTabItemAsSelected == true)
                {
                    SetIndexOfActualInsertedTabItem(tabItemCloseable);
                }

                // Only the selected tab's header stays visible and all others are collapsed;
                // SetTabItemVisibleIfConditionsMatches then forces the firmware and USB log
                // headers back to visible. Example: with charge data, box plot and USB log tabs
                // open and box plot selected, charge data collapses while box plot and USB log
                // stay visible.
                foreach (var item in elementTabControl.Items)
                {
                    var tabitem = item as CloseableBrarerixTabItem;
                    // Every item is cast to CloseableBrarerixTabItem without a null check, so any
                    // other kind of item in the main tab control makes this loop throw and stop
                    // partway; the exception is caught and logged below.
                    if (tabitem.IsSelected == false)
                    {
                        tabitem.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        tabitem.Visibility = Visibility.Visible;
                    }
                    SetTabItemVisibleIfConditionsMatches(tabitem);

                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("  MainTabControlAdd(1)", ex, "");
            }
        }

        /// <summary>
        /// Returns true, meaning the tab must not be added, only when an upgrade is running and the
        /// tab's type isn't the firmware update type. The firmware tab itself returns false, so it
        /// can still be shown during an upgrade.
        /// </summary>
        private static bool IsFirmwareUpdating(CloseableBrarerixTabItem tabItemCloseable)
        {
            var closeableType = tabItemCloseable.EImageType;

            if (AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning && 
                closeableType != ECloseableType.PageImageUsbFirmwareUpdateTabItem)
            {
                return true;
            }

            return false;
        }
        

        /// <summary>
        /// Undoes the collapse done in MainTabControlAddTabItem for the firmware and USB log tabs,
        /// keeping their headers visible even when unselected. The match is on the ID string, so
        /// any item created with one of these IDs qualifies.
        /// </summary>
        private static void SetTabItemVisibleIfConditionsMatches(CloseableBrarerixTabItem tabItem)
        {
            if (tabItem.ID.Equals(TABITEM_CHARGE_FIRMWARE_UI))
            {
                tabItem.Visibility = Visibility.Visible;
                return;
            }

            if (tabItem.ID.Equals(TABITEM_USB_LOG_VIEWER))
            {
                tabItem.Visibility = Visibility.Visible;
                return;
            }
           
        }
        /// <summary>
        /// True when the ID is one of the seven charge data view IDs: settings, line chart, bar
        /// chart, data table, measurement grid, grid with bars and box plot. Both bar chart items
        /// and both line chart items share IDs, so each of them matches.
        /// </summary>
        public static bool IsSelectedTabItemChargeData(CloseableBrarerixTabItem closeableSelectedItem)
        {
            return closeableSelectedItem.ID.Equals(TABITEM_CHARGE_SETTINGS_DISPLAY_MODE) ||
            closeableSelectedItem.ID.Equals(TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE) ||
            closeableSelectedItem.ID.Equals(TABITEM_BAR_CHART_DISPLAY_MODE) ||
            closeableSelectedItem.ID.Equals(TABITEM_DATATABLE_MODE_TELERIK) ||
            closeableSelectedItem.ID.Equals(TABITEM_MESSGRID_MODE_HEADER) ||
            closeableSelectedItem.ID.Equals(TABITEM_MESSGRID_WITH_BARS) ||
            closeableSelectedItem.ID.Equals(TABITEM_BOX_PLOT_CHART);
        }
                
              
        /// <summary>
        /// Selects the item in the tab control that has the same ID and icon type as the argument;
        /// that item may be a different object from the argument. The first match wins and the loop
        /// stops.
        /// </summary>
        private static void SetIndexOfActualInsertedTabItem(CloseableBrarerixTabItem tabitem)
        {
            try
            {
                CloseableBrarerixTabItem selectedItem = null;
                foreach (var item in DialogViewsState.CH17Views.TabControlMainUI.Items)
                {
                    if (item is CloseableBrarerixTabItem && (item as CloseableBrarerixTabItem).ID == tabitem.ID && (item as CloseableBrarerixTabItem).EImageType == tabitem.EImageType)
                    {
                        selectedItem = item as CloseableBrarerixTabItem;
                        break;
                    }
                }
                if (selectedItem != null)
                {
                    selectedItem.EImageType = tabitem.EImageType;



                    // While an import or export task runs, the selection isn't changed, so the
                    // user stays on the current tab.
                    if (!AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
                    {
                            DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = selectedItem;
                    }


                    // The USB log viewer is selected even during an import or export task,
                    // overriding the check above.
                    if (selectedItem.ID == TABITEM_USB_LOG_VIEWER)
                    {
                        //its not possible to change focus to another tab, while processing
                        DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = selectedItem;
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("BrarerixProjectMainContent.SetIndexOfActualInsertedTabItem()", ex, "");
            }
        }
       
        /// <summary>
        /// Returns true at the first item whose icon type and Name both equal the argument's.
        /// result is overwritten for each item, but the loop breaks as soon as it is true, so a
        /// later non-match can't reset it. A null argument or an empty control gives false.
        /// </summary>
        public static bool IsTabItemAlreadyExists(CloseableBrarerixTabItem tabItemCloseable)
        {
            
            var elementTabControl = DialogViewsState.CH17Views.TabControlMainUI;
            bool result = false;
            foreach (var item in elementTabControl.Items)
            {
                var tabitem = item as CloseableBrarerixTabItem;
                if (tabitem != null && tabItemCloseable != null)
                {
                    result = tabitem.EImageType == tabItemCloseable.EImageType
                        && tabitem.Name.Equals(tabItemCloseable.Name);
                }
                if (result == true)
                { break; }
            }
            return result;
        }
        /// <summary>
        /// Uses the same match as the public overload and also returns the matched item from the
        /// control through the out parameter, or null when nothing matches.
        /// </summary>
        private static bool IsTabItemAlreadyExists(CloseableBrarerixTabItem m_tabitemHistogram, out CloseableBrarerixTabItem listeOfElementsToBeRemoved)
        {
            
            var elementTabControl = DialogViewsState.CH17Views.TabControlMainUI;
            bool result = false;
            listeOfElementsToBeRemoved = null;
            foreach (var item in elementTabControl.Items)
            {
                var tabitem = item as CloseableBrarerixTabItem;
                if (tabitem != null && m_tabitemHistogram != null)
                {
                    result = tabitem.EImageType == m_tabitemHistogram.EImageType
                        && tabitem.Name.Equals(m_tabitemHistogram.Name);
                                           
           
            }
                if (result == true)
                { listeOfElementsToBeRemoved = tabitem; break; }
            }
            return result;
        }
        public static CloseableBrarerixTabItem TabItemBrarerixUserDocumentation
        {
            get
            {
                // Content, Tag and Title are set once, on first access; later reads only reset
                // DataContext. Tag holds the panel's webBrowserDocumentation control. The title
                // follows UserDocumentationDisplayTag only at creation, so a later tag change
                // doesn't retitle the tab. A value other than CHARGE or PELNONO leaves Title
                // unset.
                if (m_TabitemUserDocumentation.Content == null)
                {
                    var tabitem = new UserDocumentation.TabPanelUserDocumentation(new UserDocumentation.TabPanelUserDocumentationViewModel(ViewModel));
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_TabitemUserDocumentation.Content = tabitem;
                    m_TabitemUserDocumentation.Tag = tabitem.webBrowserDocumentation;
                    
                    if(AppDataContext.UserDocumentationDisplayTag == EUserDocType.CHARGE)
                    {
                        m_TabitemUserDocumentation.Title = Core.Resources.Resources.TextUserDocumentation; 
                    }
                    else if (AppDataContext.UserDocumentationDisplayTag == EUserDocType.PELNONO)
                    {
                        m_TabitemUserDocumentation.Title = Core.Resources.Resources.TextPELNONOUserDocumentation;
                    }

                }
                m_TabitemUserDocumentation.DataContext = ViewModel;
                return m_TabitemUserDocumentation;
            }
        }
        public static CloseableBrarerixTabItem TabItemPELNONODevicesUserDocumentation
        {
            get
            {
                // Built lazily like the user documentation tab, but always with the PELNONO title.
                if (m_TabitemPelnonoUserDocumentation.Content == null)
                {
                    var tabitem = new UserDocumentation.TabPanelUserDocumentation(new UserDocumentation.TabPanelUserDocumentationViewModel(ViewModel));
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_TabitemPelnonoUserDocumentation.Content = tabitem;
                    m_TabitemPelnonoUserDocumentation.Tag = tabitem.webBrowserDocumentation;

                    m_TabitemPelnonoUserDocumentation.Title = Core.Resources.Resources.TextPELNONOUserDocumentation;

                }
                m_TabitemPelnonoUserDocumentation.DataContext = ViewModel;
                return m_TabitemPelnonoUserDocumentation;
            }
        }

        //Tab ITem UsbLogViewer
        public static CloseableBrarerixTabItem TabItemBrarerixECloseableUsbLogViewer
        {
            //Show Usb Bus Log
            get
            {
                // Built once with the USB data traffic title; DataContext is reset to ViewModel on
                // every read.
                if (m_tabItemBrarerixECloseableUsbLogViewer.Content == null)
                {
                    var tabitem = new TabItemCustomUsbLogViewer(ViewModel);
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_tabItemBrarerixECloseableUsbLogViewer.Content = tabitem;
                    m_tabItemBrarerixECloseableUsbLogViewer.Title = Core.Resources.Resources.TextUsbDataTraffic;
                }
                m_tabItemBrarerixECloseableUsbLogViewer.DataContext =ViewModel;
                return m_tabItemBrarerixECloseableUsbLogViewer;
            }
        }

        //Tab ITem BarChart
        public static CloseableBrarerixTabItem TabItemECloseableTelerikBarChart
        {
            get
            {
                // Content is resolved from the DialogIoc container only once. An item assigned
                // through the setter gets its content filled on the next read if it has none.
                if (m_tabItemECloseableTelerikBarChart.Content == null)
                {
                    var tabitem = DialogIoc.Instance.Resolve<ITabItemMainBartTelerikView>() as TabItemMainBartTelerikView;
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_tabItemECloseableTelerikBarChart.Content = tabitem;
                }

                return m_tabItemECloseableTelerikBarChart;
            }

            set
            {
                m_tabItemECloseableTelerikBarChart = value;
            }
        }

        public static CloseableBrarerixTabItem TabItemEcloseableFirmwareUI
        {
            //Show Charge Device Firmware Update
            get
            {
                // Rebuilds the content when the tab has none or the loaded flag is false. Trace:
                // with the flag false, DeviceFirwareUpdateUserControl also sees false, builds a
                // new control and sets the flag; this getter then puts that control into the tab
                // and sets the flag again. With the flag true, both the tab and its control are
                // reused.
                bool isCh17DeviceFirmWareUpdateViewLoaded = (AppDataContext.MainViewModel?.IsCh17DeviceFirmWareUpdateViewLoaded).GetValueOrDefault(true);
                if (m_tabItemEcloseableFirmwareUI.Content == null || !isCh17DeviceFirmWareUpdateViewLoaded)
                {
                    var tabitem = DeviceFirwareUpdateUserControl;

                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_tabItemEcloseableFirmwareUI.Content = tabitem;
                    m_tabItemEcloseableFirmwareUI.Title = Core.Resources.Resources.TextFirmWareUpdate;

                    AppDataContext.MainViewModel.IsCh17DeviceFirmWareUpdateViewLoaded = true;
                }

                return m_tabItemEcloseableFirmwareUI;
            }
        }

        public static CloseableBrarerixTabItem TabItemBrarerixECloseableChargeConfigDataDisplay
        {
            get
            {
                // Recreated only after the private setter has cleared the field.
                if(m_tabItemBrarerixECloseableChargeConfigDataDisplay == null)
                {
                    m_tabItemBrarerixECloseableChargeConfigDataDisplay = new CloseableBrarerixTabItem(TABITEM_CHARGE_SETTINGS_DISPLAY_MODE, ECloseableType.PageImageFolder);
                }
                // Tag records the InternalGUID of the project the content was built for, and a
                // different current project drops the content so it is rebuilt. Example: content
                // built for project A while project B is now current, so Content is cleared, a new
                // TabPageProjectChargeView is built and Tag becomes B. A null or empty Tag skips
                // the comparison and keeps the content.
                string internalGUID = ViewModel?.CurrentProject?.InternalGUID;
                if (m_tabItemBrarerixECloseableChargeConfigDataDisplay.Content != null)
                {
                    var m_identGUID = m_tabItemBrarerixECloseableChargeConfigDataDisplay.Tag as string;
                    if (!string.IsNullOrEmpty(m_identGUID) && !m_identGUID.Equals(internalGUID))
                    {
                        m_tabItemBrarerixECloseableChargeConfigDataDisplay.Content = null;
                    }
                }
                if (m_tabItemBrarerixECloseableChargeConfigDataDisplay.Content == null)
                {
                    //Show Charge Config Data ( Important)
                    var appDataContext = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as ApplicationViewModel;
                    // Without a BrarerixApp the content stays null, so a tab with no content is
                    // returned and the next access tries again.
                    if (appDataContext?.BrarerixApp != null)
                    {
                        // The workspace flag is set on the resolved app before the charge view is
                        // constructed from it.
                        appDataContext.BrarerixApp.IsProjectFolderInWorkSpace = true;
                        var tabitem = new TabPageProjectChargeView(appDataContext, appDataContext?.BrarerixApp);
                        tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                        tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        tabitem.Background = Brushes.White;
                        m_tabItemBrarerixECloseableChargeConfigDataDisplay.Content = tabitem;
                        m_tabItemBrarerixECloseableChargeConfigDataDisplay.Title = Core.Resources.Resources.TextChargeConfigHeader;
                        m_tabItemBrarerixECloseableChargeConfigDataDisplay.Tag = internalGUID;
                    }
                }
              
                return m_tabItemBrarerixECloseableChargeConfigDataDisplay;

            }

            private set
            {
               m_tabItemBrarerixECloseableChargeConfigDataDisplay = value;
            }
        }

        /// <summary>
        /// Removes the charge config tab from the main tab control. Reading the property first may
        /// rebuild the tab's content if the current project changed. Any exception is logged.
        /// </summary>
        public static void RefreshTabItemBrarerixECloseableChargeConfigViewContent()
        {
            try
            {
                RemoveCloseableTabItemControl(TabItemBrarerixECloseableChargeConfigDataDisplay);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("extractTabItemBrarerixTelerikChartView(12.03.2019)", e, "");
            }
        }


        //Tab ITem Telerik Client Server Chart
        public static CloseableBrarerixTabItem TabItemBrarerixECloseableTelerikLineChartView
        {
            get
            {
                // Every read runs extractTabItemBrarerixTelerikChartView, which recreates the tab
                // if it was set to null and builds its content if it is missing.
                extractTabItemBrarerixTelerikChartView();

                return m_TabItemBrarerixECloseableTelerikLineChartView;
            }

            set
            {
                m_TabItemBrarerixECloseableTelerikLineChartView = value;
            }
        }

        public static CloseableBrarerixTabItem TabItemEcloseableBoxPlot
        {
            get
            {
                // Title, content and export toolbar are set only once. The toolbar view is
                // resolved from the container separately and attached to the chart view.
                if (m_tabItemEcloseableBoxPlot.Content == null)
                {
                    m_tabItemEcloseableBoxPlot.Title = Core.Resources.Resources.TextBoxPlotChartTitle;
                    var tabitem = DialogIoc.Instance.Resolve<IBrarerixBoxPlotChartView>() as TabItemBoxPlotChartView;
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    tabitem.ToolBarExportView = DialogIoc.Instance.Resolve<IBoxPlotToolbarExportView>();
                    m_tabItemEcloseableBoxPlot.Content = tabitem;
                }

                return m_tabItemEcloseableBoxPlot;

            }

        }

        /// <summary>
        /// Builds the line chart content from the DialogIoc container and passes the main window
        /// through Tag. CurrentProject is set only when the content is built, so a later project
        /// change isn't pushed to an existing chart. A failure is logged and the tab is returned
        /// without content, so the next read tries again.
        /// </summary>
        private static void extractTabItemBrarerixTelerikChartView()
        {
            //Show Accu Data Chart per Chargestep
            if (m_TabItemBrarerixECloseableTelerikLineChartView == null)
            {
                m_TabItemBrarerixECloseableTelerikLineChartView = new CloseableBrarerixTabItem(TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE, ECloseableType.PageTelerikLineChartView);
            }
            if (m_TabItemBrarerixECloseableTelerikLineChartView.Content == null)
            {
                try
                {
                    var tabitem = DialogIoc.Instance.Resolve<IBrarerixRadChartView>() as TabItemTelerikLinesChartView;
                    tabitem.CurrentProject = ViewModel?.CurrentProject;
                    tabitem.Tag = DialogViewsState.MainWindow;
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_TabItemBrarerixECloseableTelerikLineChartView.Content = tabitem;
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("extractTabItemBrarerixTelerikChartView(12.03.2019)", ex, "");
                }
            }
        }

        //Tab Item ProjectImportedFiles
        public static CloseableBrarerixTabItem TabItemBrarerixECloseableProjectFolderImages
        {
            get
            {

                // Unlike the other tabs, this one gets a new ImportedCH17ImagesView on every read,
                // replacing the previous content, so the view is always built from the current
                // ViewModel. The title is also reset on each read.
                if (m_TabItemProjectFolderImages == null)
                {
                    m_TabItemProjectFolderImages = new CloseableBrarerixTabItem(TABITEM_PROJECT_FOLDER_IMPORTED_IMAGES, ECloseableType.PageDocumentation);
                }

                m_TabItemProjectFolderImages.Title = Core.Resources.Resources.TextHeaderImportierteBilder;
                var projectContents = new ImportedCH17ImagesView(ViewModel);
                projectContents.VerticalContentAlignment = VerticalAlignment.Stretch;
                projectContents.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                m_TabItemProjectFolderImages.Content = projectContents;
                return m_TabItemProjectFolderImages;
            }
            set { m_TabItemProjectFolderImages = value; }
        }
        public static CloseableBrarerixTabItem TabItemBrarerixECloseableChargeReport
        {
            get
            {
                if (m_TabItemChargeReport == null)
                {
                    m_TabItemChargeReport = new CloseableBrarerixTabItem(TABITEM_CHARGE_REPORT, ECloseableType.PageChargeReport);
                }
                // The background is reset to transparent on every read, while the list view
                // content is built only once and given a white background.
                m_TabItemChargeReport.Background = new SolidColorBrush(Colors.Transparent);
                if (m_TabItemChargeReport.Content == null)
                {
                    m_TabItemChargeReport.Title = Core.Resources.Resources.TextReportImages;
                    var tabitem = new ReportImagesListView();
                    tabitem.Background = Brushes.White;
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_TabItemChargeReport.Content = tabitem;
                }
                return m_TabItemChargeReport;
            }
        }

        //Tab ITem DataTableTelerikMessGrid
        public static CloseableBrarerixTabItem TabitemChargeDataGridMessMode
        {
            get
            {
                if (m_TabitemChargeDataGridMessMode.Content == null)
                {
                    var tabitem = new TabItemCustomChargeDataGRIDDisplayModeUI();
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    tabitem.DataContext = ViewModel;
                    tabitem.Background = Brushes.White;
                    m_TabitemChargeDataGridMessMode.Content = tabitem;
                }
                // This contextrefreshing solves the DataBinding issue of the MessgridUI
                //This keeps the behavior positive, if telerik element is called within a new datacontext ( newproject case)

                (m_TabitemChargeDataGridMessMode.Content as TabItemCustomChargeDataGRIDDisplayModeUI).DataContext = ViewModel;
                // The tab's own DataContext is refreshed as well as the inner grid's.
                m_TabitemChargeDataGridMessMode.DataContext = ViewModel;
                return m_TabitemChargeDataGridMessMode;
            }

            private set
            {
                m_TabitemChargeDataGridMessMode = value;
            }
        }


        public static CloseableBrarerixTabItem TabItemCustomChargeDataBarChartGridDisplayModeUI
        {
            get
            {
                // Built once, like the measurement grid tab. Both the inner view's and the tab's
                // DataContext are reset to ViewModel on every read.
                if (m_TabitemGridModeWithBars.Content == null)
                {
                    var tabitem = new TabItemCustomChargeDataBarChartGridDisplayModeUI();
                    tabitem.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabitem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    tabitem.DataContext = ViewModel;
                    tabitem.Background = Brushes.White;
                    m_TabitemGridModeWithBars.Content = tabitem;

                }
                (m_TabitemGridModeWithBars.Content as TabItemCustomChargeDataBarChartGridDisplayModeUI).DataContext = ViewModel;
                m_TabitemGridModeWithBars.DataContext = ViewModel;
                return m_TabitemGridModeWithBars;
            }

            private set
            {
                m_TabitemGridModeWithBars = value;
            }
        }

        //Tab ITem DataTableTelerikMessGrid
        private static TelerikMeasurementDataGridView m_tabItemTelerikChart;
        public static CloseableBrarerixTabItem TabitemChargeTelerikDataGridModeDisplay
        {
            get
            {
                // Every read first makes sure the grid view exists and has been registered.
                InitializeTelerikDataGridView();
                return m_TabitemChargeTelerikDataGridModeDisplay;
            }

            set
            {
                m_TabitemChargeTelerikDataGridModeDisplay = value;
            }
        }

        /// <summary>
        /// Runs only while the tab has no content. A new grid is built when a view model exists, or
        /// when no grid was built before. With a null view model and an existing grid, no grid is
        /// built and the content stays null, but the existing grid is still registered.
        /// </summary>
        private static void InitializeTelerikDataGridView()
        {
            if (m_TabitemChargeTelerikDataGridModeDisplay.Content == null)
            {
                var modelDataContext = ((App)Application.Current).ViewModel;
                if(modelDataContext != null || m_tabItemTelerikChart == null)
                {
                    m_tabItemTelerikChart = new TelerikMeasurementDataGridView(modelDataContext);
                    m_tabItemTelerikChart.VerticalContentAlignment = VerticalAlignment.Stretch;
                    m_tabItemTelerikChart.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    m_tabItemTelerikChart.DataContext = modelDataContext;
                    m_tabItemTelerikChart.Background = Brushes.White;
                    m_TabitemChargeTelerikDataGridModeDisplay.Content = m_tabItemTelerikChart;
                    m_TabitemChargeTelerikDataGridModeDisplay.Title = Core.Resources.Resources.TextHeaderMeasurementData;
                }
                // The current grid view is registered with DialogViewsState every time the content
                // is rebuilt, so the service always refers to the view shown in this tab.
                DialogViewsState.SetTelerikMeasurementDataGridView(m_tabItemTelerikChart);
            }
        }
    }
}
