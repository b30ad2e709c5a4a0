/*
 * Builds and caches the closeable tab items shown in the main tab control, together with the views
 * they hold. Each property creates its tab item on the first read after a clear. Most of them fill
 * Content only while it is empty and set DataContext again to the current application view model
 * on every read. The charge settings tab rebuilds its view when the current project changes, and
 * the imported images tab rebuilds its view on every read. AddTabItem puts a tab into
 * DialogViewsState.CH17Views.TabControlMainUI unless a firmware update blocks it, selects it, and
 * collapses every tab except the selected one and the firmware and USB log tabs.
 * ClearAllCloseableTabItems empties the tab control and drops every cached field, so the next
 * reads build fresh tabs and views.
 */
using DraveLio.BarCharts.Utilities;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.ChargeViews;
using DraveLio.Core.UserControls.Library.BrarerixCh17Device;
using DraveLio.Core.UserControls.Library.ImportedCH17Images;
using DraveLio.Core.UserControls.Library.LogBookViewerUI;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.ViewsServices;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.Modul.MainGUI.TabItemsMainView;
using DraveLio.Modul.MainGUI.UserDocumentation;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Charts.Utilities.datagridview;


namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Keeps one cached CloseableBrarerixTabItem per kind of view, plus the string IDs those tabs
    /// are created with. Callers read a property to get a ready tab and pass it to AddTabItem. The
    /// caches live in instance fields, so the same tab object is handed out until
    /// ClearAllCloseableTabItems, ResetAllCloseableTabItems or the log viewer setter replaces it.
    /// </summary>
    public class CloseableTabItemService : ICloseableTabItemService
    {
        #region Member

        #region PropertyPrivateMemberVariables

        /// <summary>
        /// Cached firmware update control returned by DeviceFirwareUpdateUserControl. It is
        /// replaced whenever the main view model reports IsCh17DeviceFirmWareUpdateViewLoaded as
        /// false.
        /// </summary>
        private Ch17DeviceFirmWareUpdateUI _mDeviceFirmwareUpdateUi;

        /// <summary>
        /// Tabitem for gridview-table measurement display
        /// </summary>
        private CloseableBrarerixTabItem _mTabitemChargeDataGridMessMode;

        /// <summary>
        /// The cached tab fields below share one rule: null means the tab has not been built since
        /// the last clear, and the matching property creates it on its next read.
        /// </summary>
        private CloseableBrarerixTabItem _mTabItemChargeDetailsListenMessungBarChart;
        private CloseableBrarerixTabItem _mTabItemChargeDetailsListenMessungBoxPlot;
        private CloseableBrarerixTabItem _mTabItemChargeDetailsListenMessungConfig;
        private CloseableBrarerixTabItem _mTabItemChargeDetailsListenMessungDataTable;
        private CloseableBrarerixTabItem _mTabItemChargeReport;
        private CloseableBrarerixTabItem _mTabItemEcloseableFirmwareUi;
        private CloseableBrarerixTabItem _mTabItemBrarerixECloseableTelerikLineChartView;
        private CloseableBrarerixTabItem _mTabItemBrarerixECloseableUsbLogViewer;
        private CloseableBrarerixTabItem _mTabitemGridModeWithBars;
        private CloseableBrarerixTabItem _mTabitemLogViewer;
        private CloseableBrarerixTabItem _mTabitemPelnonoUserDocumentation;

        private CloseableBrarerixTabItem _mTabItemProjectFolderImages;

        private CloseableBrarerixTabItem _mTabitemUserDocumentation;
        /// <summary>
        /// Kept apart from its tab so that InitializeTelerikDataGridView can register the same grid
        /// view instance with DialogViewsState after placing it in the data table tab.
        /// </summary>
        private TelerikMeasurementDataGridView _mTelerikMeasurementDataGridView;
        /// <summary>
        /// This public ID is both the box plot tab's ID and one of the IDs that
        /// IsSelectedTabItemChargeData counts as charge data.
        /// </summary>
        public string TabitemBoxPlotChart = "TABITEM_BOX_PLOT_CHART";
        /// <summary>
        /// ID of the firmware update tab. SetTabItemVisibleIfConditionsMatches keeps any tab with
        /// this ID visible after AddTabItem collapses the unselected tabs.
        /// </summary>
        public string TabitemChargeFirmwareUi = "TABITEM_CHARGE_FIRMWARE_UI";
        public string TabitemChargeReport = "TABITEM_CHARGE_REPORT";




        /// <summary>
        /// ID of the USB log tab. SetIndexOfActualInsertedTabItem selects a tab with this ID even
        /// while an import or export task runs, and SetTabItemVisibleIfConditionsMatches keeps it
        /// visible.
        /// </summary>
        public string TabitemUsbLogViewer = "TABITEM_USB_LOG_VIEWER";

        #endregion

        #region NCh17TabItemIdentifier

        /// <summary>
        /// Private member, contains the tab item identifier
        /// </summary>
        private readonly string _tabitemBarChartDisplayMode = "TABITEM_BAR_CHART_DISPLAY_MODE";

        /// <summary>
        /// Apart from the three documentation and image IDs further down, every ID in this region
        /// is one that IsSelectedTabItemChargeData treats as charge data.
        /// </summary>
        private readonly string _tabitemChargeSettingsDisplayMode = "TABITEM_CHARGE_SETTINGS_DISPLAY_MODE";

        /// <summary>
        /// Private member, contains the tab item identifier
        /// </summary>
        private readonly string _tabitemDatatableModeTelerik = "TABITEM_DATATABLE_MODE_TELERIK";

        /// <summary>
        /// Private member, contains the tab item identifier
        /// </summary>
        private readonly string _tabitemMessgridModeHeader = "MESSGRID_MODE_HEADER";

        /// <summary>
        /// Private member, contains the tab item identifier
        /// </summary>
        private readonly string _tabitemMessgridWithBars = "TABITEM_MESSGRID_WITH_BARS";
        /// <summary>
        /// This ID, the imported images ID below and the user documentation ID are not part of the
        /// charge data check in IsSelectedTabItemChargeData.
        /// </summary>
        private readonly string _tabitemPelnonoDevicesDocumentation = "TABITEM_PELNONO_DEVICE_DOCUMENTATION";
        private readonly string _tabitemProjectFolderImportedImages = "TABITEM_PROJECT_FOLDER_IMPORTED_IMAGES";

        /// <summary>
        /// Private member, contains the tab item identifier
        /// </summary>
        private readonly string _tabitemTeleirkLineChartviewDisplayMode = "TABITEM_TELEIRK_LINE_CHARTVIEW_DISPLAY_MODE";

        private readonly string _tabitemUserDocumentation = "TABITEM_USER_DOCUMENTATION";

        #endregion

        #endregion

        #region Property

        #region ChargeData

        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemChargeDetailsGridMessungConfig
        {
            // Creates the grid tab once and fills its content once. On every read it then sets
            // both the content's and the tab's DataContext to the current ViewModel, so a tab
            // built earlier follows whatever view model Application.Current holds now.
            get
            {
                if (_mTabitemChargeDataGridMessMode == null)
                {
                    _mTabitemChargeDataGridMessMode = new CloseableBrarerixTabItem(_tabitemMessgridModeHeader, ECloseableType.CH17ChargeMessungDataGridUI);
                }

                // Content is built only when it is missing, so a tab whose content was set to null
                // elsewhere gets a fresh grid view on its next read.
                if (_mTabitemChargeDataGridMessMode.Content == null)
                {
                    var mTabitemMessgridView = new TabItemCustomChargeDataGridDisplayModeUi
                    {
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                        DataContext = ViewModel,
                        Background = System.Windows.Media.Brushes.White
                    };
                    //Einfügen in den Tabcontrol-Header
                    _mTabitemChargeDataGridMessMode.Content = mTabitemMessgridView;
                }

                (_mTabitemChargeDataGridMessMode.Content as TabItemCustomChargeDataGridDisplayModeUi).DataContext = ViewModel;
                _mTabitemChargeDataGridMessMode.DataContext = ViewModel;

                return _mTabitemChargeDataGridMessMode;
            }
            // The private setter is not used by the getter, which always builds the item on demand
            // and so never returns null.
            private set { _mTabitemChargeDataGridMessMode = value; }
        }


        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemChargeDetailsGridMessungCSV
        {
            // Same create-once pattern as the grid tab above, but with the bar chart grid view and
            // the grid-with-bars ID. DataContext is refreshed on every read.
            get
            {
                if (_mTabitemGridModeWithBars == null)
                {
                    _mTabitemGridModeWithBars = new CloseableBrarerixTabItem(_tabitemMessgridWithBars, ECloseableType.CH17ChargeMessungCSVDataViewUI);
                }

                if (_mTabitemGridModeWithBars.Content == null)
                {
                    var customChargeDataGridModeWithBarsUi = new TabItemCustomChargeDataBarChartGridDisplayModeUi
                    {
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                        DataContext = ViewModel,
                        Background = Brushes.White
                    };
                    //Einfügen in den Tabcontrol-Header
                    _mTabitemGridModeWithBars.Content = customChargeDataGridModeWithBarsUi;
                }

                (_mTabitemGridModeWithBars.Content as TabItemCustomChargeDataBarChartGridDisplayModeUi).DataContext = ViewModel;
                _mTabitemGridModeWithBars.DataContext = ViewModel;

                return _mTabitemGridModeWithBars;
            }
            private set { _mTabitemGridModeWithBars = value; }
        }

        public CloseableBrarerixTabItem TabItemChargeDetailsListenMessungBarChart
        {
            // The bar chart view is resolved from DialogIoc and cast with as. Only its alignment
            // is set here, so its DataContext is whatever it has when it comes out of the
            // container.
            get
            {
                if (_mTabItemChargeDetailsListenMessungBarChart == null)
                {
                    _mTabItemChargeDetailsListenMessungBarChart = new CloseableBrarerixTabItem(_tabitemBarChartDisplayMode, ECloseableType.CH17ChargeHistoryBarchartUI);
                }

                if (_mTabItemChargeDetailsListenMessungBarChart.Content == null)
                {
                    var chartEuViewUi = DialogIoc.Instance.Resolve<ITabItemMainBartTelerikView>() as TabItemMainBartTelerikView;
                    chartEuViewUi.VerticalContentAlignment = VerticalAlignment.Stretch;
                    chartEuViewUi.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabItemChargeDetailsListenMessungBarChart.Content = chartEuViewUi;
                }

                return _mTabItemChargeDetailsListenMessungBarChart;
            }
        }

        public CloseableBrarerixTabItem TabItemChargeDetailsListenMessungBoxPlot
        {
            // Resolves the box plot view from DialogIoc and attaches a separately resolved toolbar
            // export view before placing it in the tab. The title is set only on that first fill,
            // not on later reads.
            get
            {
                if (_mTabItemChargeDetailsListenMessungBoxPlot == null)
                {
                    _mTabItemChargeDetailsListenMessungBoxPlot = new CloseableBrarerixTabItem(TabitemBoxPlotChart, ECloseableType.CH17ChargeHistoryBoxPlotUI);
                }

                if (_mTabItemChargeDetailsListenMessungBoxPlot?.Content == null)
                {
                    var tabItemBoxPlotChartView =
                        DialogIoc.Instance.Resolve<IBrarerixBoxPlotChartView>() as TabItemBoxPlotChartView;
                    tabItemBoxPlotChartView.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabItemBoxPlotChartView.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    tabItemBoxPlotChartView.ToolBarExportView =
                        DialogIoc.Instance.Resolve<IBoxPlotToolbarExportView>();
                    _mTabItemChargeDetailsListenMessungBoxPlot.Content = tabItemBoxPlotChartView;
                    _mTabItemChargeDetailsListenMessungBoxPlot.Title = Resources.TextBoxPlotChartTitle;
                }

                return _mTabItemChargeDetailsListenMessungBoxPlot;
            }
        }

        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemChargeDetailsListenMessungConfig
        {
            // The content belongs to one project: the tab's Tag stores the project's InternalGUID
            // when the view is built, and a read under a different project drops the old view and
            // builds a new one. Example: Tag "P1" with current project "P2" sets Content to null,
            // then rebuilds it with Tag "P2". If Tag is null or empty, the existing content is
            // kept.
            get
            {
                if (_mTabItemChargeDetailsListenMessungConfig == null)
                {
                    _mTabItemChargeDetailsListenMessungConfig = new CloseableBrarerixTabItem(_tabitemChargeSettingsDisplayMode, ECloseableType.CH17ChargeSettingsUi);
                }

                var viewmodel = ViewModel as DraveLioProViewModel;
                string projectIdent = viewmodel?.CurrentProject?.InternalGUID;

                if (_mTabItemChargeDetailsListenMessungConfig.Content != null)
                {
                    string TabItemIdent = _mTabItemChargeDetailsListenMessungConfig.Tag as string;

                    if (!string.IsNullOrEmpty(TabItemIdent) && !TabItemIdent.Equals(projectIdent))
                    {
                        _mTabItemChargeDetailsListenMessungConfig.Content = null;
                    }
                }

                if (_mTabItemChargeDetailsListenMessungConfig.Content == null)
                {
                    // Without a BrarerixApp the content stays null and the tab is returned empty;
                    // the next read tries again.
                    if (viewmodel?.BrarerixApp != null)
                    {
                        // The view is built from AppDataContext.BrarerixApp cast to
                        // ABrarerixApplication, while the guard above checks the view model's
                        // BrarerixApp. IsProjectFolderInWorkSpace is set to true on the app before
                        // the view is constructed.
                        var brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
                        brarerixApp.IsProjectFolderInWorkSpace = true;
                        var tabPageProjectChargeView = new TabPageProjectChargeView(viewmodel, brarerixApp);
                        tabPageProjectChargeView.VerticalContentAlignment = VerticalAlignment.Stretch;
                        tabPageProjectChargeView.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        tabPageProjectChargeView.Background = Brushes.White;
                        _mTabItemChargeDetailsListenMessungConfig.Content = tabPageProjectChargeView;
                        _mTabItemChargeDetailsListenMessungConfig.Title = Resources.TextChargeConfigHeader;
                        // Recording the project ID here lets the comparison above detect a project
                        // switch on a later read.
                        _mTabItemChargeDetailsListenMessungConfig.Tag = projectIdent;
                    }
                }

                return _mTabItemChargeDetailsListenMessungConfig;
            }
        }

        public CloseableBrarerixTabItem TabItemChargeDetailsListenMessungDataTable
        {
            // This getter only creates the tab item. Filling it with the grid view, titling it and
            // registering the view are done by InitializeTelerikDataGridView.
            get
            {
                if (_mTabItemChargeDetailsListenMessungDataTable == null)
                {
                    _mTabItemChargeDetailsListenMessungDataTable = new CloseableBrarerixTabItem(_tabitemDatatableModeTelerik,
                        ECloseableType.CH17ChargeHistoryMeasurementTelerikDataTableUi);
                }

                InitializeTelerikDataGridView();

                return _mTabItemChargeDetailsListenMessungDataTable;
            }
        }

        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemEcloseableFirmwareUI
        {
            // Firmware tab content is rebuilt when it is empty or when the main view model's
            // IsCh17DeviceFirmWareUpdateViewLoaded flag is false. With no main view model the flag
            // counts as true, so an existing content is kept. Example: when the flag is false,
            // DeviceFirwareUpdateUserControl also sees false and creates a new control, and both
            // getters set the flag to true, so the next read reuses that control.
            get
            {
                if (_mTabItemEcloseableFirmwareUi == null)
                {
                    _mTabItemEcloseableFirmwareUi = new CloseableBrarerixTabItem(TabitemChargeFirmwareUi,
                        ECloseableType.CH17ChargeFirmwareUpdateUI);
                }

                var needToRefreshItem = AppDataContext.MainViewModel?.IsCh17DeviceFirmWareUpdateViewLoaded ?? true;

                if (_mTabItemEcloseableFirmwareUi.Content == null
                    || !needToRefreshItem)
                {
                    // This is read before this getter sets the flag to true, so the control getter
                    // still sees the false value and creates a fresh control instead of returning
                    // the cached one.
                    var userControl = DeviceFirwareUpdateUserControl;
                    userControl.VerticalContentAlignment = VerticalAlignment.Stretch;
                    userControl.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabItemEcloseableFirmwareUi.Content = userControl;
                    _mTabItemEcloseableFirmwareUi.Title = Resources.TextFirmWareUpdate;
                    AppDataContext.MainViewModel.IsCh17DeviceFirmWareUpdateViewLoaded = true;
                }

                return _mTabItemEcloseableFirmwareUi;
            }
        }

        /// <summary>
        ///     Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemBrarerixECloseableChargeReport
        {
            // The tab's background is set to transparent on every read. The report images list
            // view, its white background and the tab title are set only when the tab has no
            // content.
            get
            {
                if (_mTabItemChargeReport == null)
                {
                    _mTabItemChargeReport = new CloseableBrarerixTabItem(TabitemChargeReport,
                        ECloseableType.CH17ChargeReportViewerUI);
                }

                _mTabItemChargeReport.Background = new SolidColorBrush(Colors.Transparent);

                if (_mTabItemChargeReport.Content == null)
                {
                    _mTabItemChargeReport.Title = Resources.TextReportImages;
                    var tabItemChargeTelerikReportViewerUi = new ReportImagesListView();
                    tabItemChargeTelerikReportViewerUi.Background = System.Windows.Media.Brushes.White;
                    tabItemChargeTelerikReportViewerUi.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabItemChargeTelerikReportViewerUi.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabItemChargeReport.Content = tabItemChargeTelerikReportViewerUi;
                }

                return _mTabItemChargeReport;
            }
        }

        public CloseableBrarerixTabItem TabItemBrarerixECloseableProjectFolderImages
        {
            // Unlike most getters here, this one sets the title and builds a new
            // ImportedCH17ImagesView on every read, replacing any earlier content. The view
            // receives AppDataContext.BrarerixApp cast to BrarerixCH17Application.
            get
            {
                if (_mTabItemProjectFolderImages == null)
                {
                    _mTabItemProjectFolderImages = new CloseableBrarerixTabItem(_tabitemProjectFolderImportedImages,
                        ECloseableType.CH17ProjectFolderImportedImagesUI);
                }


                _mTabItemProjectFolderImages.Title = Resources.TextHeaderImportierteBilder;
                var importedCh17ImagesView = new ImportedCH17ImagesView(AppDataContext.BrarerixApp as BrarerixCH17Application);
                importedCh17ImagesView.VerticalContentAlignment = VerticalAlignment.Stretch;
                importedCh17ImagesView.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                _mTabItemProjectFolderImages.Content = importedCh17ImagesView;

                return _mTabItemProjectFolderImages;
            }
        }

        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemBrarerixECloseableTelerikLineChartView
        {
            // The creation work is done in ExtractTabItemBrarerixTelerikChartView. When building
            // the view fails there, this tab is returned without content.
            get
            {
                ExtractTabItemBrarerixTelerikChartView();

                return _mTabItemBrarerixECloseableTelerikLineChartView;
            }
        }

        /// <summary>
        /// Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemBrarerixECloseableUsbLogViewer
        {
            // The view model is passed to the USB log view's constructor only when the content is
            // first built. After that, only the tab's DataContext is set to the current ViewModel
            // on each read.
            get
            {
                if (_mTabItemBrarerixECloseableUsbLogViewer == null)
                {
                    _mTabItemBrarerixECloseableUsbLogViewer =
                        new CloseableBrarerixTabItem(TabitemUsbLogViewer, ECloseableType.CH17CommunicationReportUI);
                }

                if (_mTabItemBrarerixECloseableUsbLogViewer.Content == null)
                {
                    var tabItemCustomUsbLogViewer = new TabItemCustomUsbLogViewer(ViewModel as DraveLioProViewModel)
                    {
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch
                    };

                    _mTabItemBrarerixECloseableUsbLogViewer.Content = tabItemCustomUsbLogViewer;
                    _mTabItemBrarerixECloseableUsbLogViewer.Title = Resources.TextUsbDataTraffic;
                }

                _mTabItemBrarerixECloseableUsbLogViewer.DataContext = ViewModel;

                return _mTabItemBrarerixECloseableUsbLogViewer;
            }
        }

        /// <summary>
        ///     Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemBrarerixUserDocumentation
        {
            // Builds a documentation panel with its own panel view model and stores the panel's
            // webBrowserDocumentation member in the tab's Tag. The title depends on
            // AppDataContext.UserDocumentationDisplayTag: STANDARD_DIALOG and PELNONO_DIALOG pick
            // different resource texts, and any other value leaves the title as it was.
            get
            {
                if (_mTabitemUserDocumentation == null)
                {
                    // This tab has the same ECloseableType as the imported images and PELNONO
                    // documentation tabs, so only the Name comparison in IsTabItemAlreadyExists
                    // can tell these tabs apart.
                    _mTabitemUserDocumentation = new CloseableBrarerixTabItem(_tabitemUserDocumentation,
                        ECloseableType.CH17ProjectFolderImportedImagesUI);
                }

                if (_mTabitemUserDocumentation.Content == null)
                {
                    var tabItemCustomUserDocumentation = new TabPanelUserDocumentation(
                        new TabPanelUserDocumentationViewModel(ViewModel as DraveLioProViewModel));
                    tabItemCustomUserDocumentation.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabItemCustomUserDocumentation.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabitemUserDocumentation.Content = tabItemCustomUserDocumentation;
                    _mTabitemUserDocumentation.Tag = tabItemCustomUserDocumentation.webBrowserDocumentation;

                    if (AppDataContext.UserDocumentationDisplayTag == EUserDocType.STANDARD_DIALOG)
                    {
                        _mTabitemUserDocumentation.Title = Resources.TextUserDocumentation;
                    }
                    else if (AppDataContext.UserDocumentationDisplayTag == EUserDocType.PELNONO_DIALOG)
                    {
                        _mTabitemUserDocumentation.Title = Resources.TextPELNONOUserDocumentation;
                    }
                }

                _mTabitemUserDocumentation.DataContext = ViewModel;

                return _mTabitemUserDocumentation;
            }
        }

        public CloseableBrarerixTabItem TabItemLogBookViewer
        {
            // Every read marks the tab as selected and sets its title again, even when the cached
            // tab is returned. The tab is created with a literal ID and the
            // CH07MeasurementUIDataTable type.
            get
            {
                if (_mTabitemLogViewer == null)
                {
                    _mTabitemLogViewer = new CloseableBrarerixTabItem("TabItem_LogViewer",
                        ECloseableType.CH07MeasurementUIDataTable);
                }

                // The log book viewer is created once and kept as the tab content.
                if (_mTabitemLogViewer.Content == null)
                {
                    var logBookViewer = new LogBookViewer();
                    _mTabitemLogViewer.Content = logBookViewer;
                }
                _mTabitemLogViewer.IsSelected = true;
                _mTabitemLogViewer.Title = Resources.TextLogBookViewerTitel;
                return _mTabitemLogViewer;
            }
            // The public setter lets callers replace or drop the cached log viewer tab. A null
            // value makes the next read build a new tab and a new LogBookViewer.
            set { _mTabitemLogViewer = value; }
        }

        /// <summary>
        ///     Property to access the member
        /// </summary>
        public CloseableBrarerixTabItem TabItemPELNONODevicesUserDocumentation
        {
            // Works like the user documentation tab, except that the title is always the PELNONO
            // documentation text, whatever UserDocumentationDisplayTag holds.
            get
            {
                if (_mTabitemPelnonoUserDocumentation == null)
                {
                    _mTabitemPelnonoUserDocumentation = new CloseableBrarerixTabItem(_tabitemPelnonoDevicesDocumentation,
                        ECloseableType.CH17ProjectFolderImportedImagesUI);
                }

                if (_mTabitemPelnonoUserDocumentation.Content == null)
                {
                    var tabItemCustomUserDocumentation = new TabPanelUserDocumentation(
                        new TabPanelUserDocumentationViewModel(ViewModel as DraveLioProViewModel));
                    tabItemCustomUserDocumentation.VerticalContentAlignment = VerticalAlignment.Stretch;
                    tabItemCustomUserDocumentation.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabitemPelnonoUserDocumentation.Content = tabItemCustomUserDocumentation;
                    _mTabitemPelnonoUserDocumentation.Tag = tabItemCustomUserDocumentation.webBrowserDocumentation;
                    _mTabitemPelnonoUserDocumentation.Title = Resources.TextPELNONOUserDocumentation;
                }

                _mTabitemPelnonoUserDocumentation.DataContext = ViewModel;

                return _mTabitemPelnonoUserDocumentation;
            }
        }

        /// <summary>
        /// Property to access the member
        /// </summary>
        public IDraveLioProViewModel ViewModel => ((DraveLio.Modul.MainGUI.App)Application.Current).ViewModel;

        /// <summary>
        /// Property to access the member
        /// </summary>
        internal Ch17DeviceFirmWareUpdateUI DeviceFirwareUpdateUserControl
        {
            // A new control is created when none is cached or when
            // IsCh17DeviceFirmWareUpdateViewLoaded is false. Setting the flag to true afterwards
            // makes later reads return the same instance until something else resets the flag.
            get
            {
                var needToRefreshItem = AppDataContext.MainViewModel?.IsCh17DeviceFirmWareUpdateViewLoaded ?? true;

                if (_mDeviceFirmwareUpdateUi == null || !needToRefreshItem)
                {
                    _mDeviceFirmwareUpdateUi = new Ch17DeviceFirmWareUpdateUI(AppDataContext.MainViewModel);
                    AppDataContext.MainViewModel.IsCh17DeviceFirmWareUpdateViewLoaded = true;
                }

                return _mDeviceFirmwareUpdateUi;
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        ///     Add the tab item to the main tab control
        /// </summary>
        /// <param name="tabItemCloseable"></param>
        public void AddTabItem(CloseableBrarerixTabItem tabItemCloseable, bool shouldSetTabItemAsSelected = true)
        {
            // While a firmware update is running, every tab whose type is not the firmware update
            // type is refused before the tab control is touched.
            if (IsFirmwareUpdating(tabItemCloseable))
            {
                return;
            }

            try
            {
                var isBackGroundTaskRunning = AppDataContext.MainViewModel?.IsUsbBackgroundTaskRunning ?? false;
                CloseableBrarerixTabItem listOfElementsToBeRemoved = null;

                var mainTabControl = DialogViewsState.CH17Views.TabControlMainUI;
                // The main tab control is made visible on every accepted call, even when the tab
                // is already present.
                mainTabControl.Visibility = Visibility.Visible;

                // A tab counts as present when some item has the same EImageType and Name. A
                // present tab is not added again, but it still goes through the selection and
                // visibility steps below.
                if (!IsTabItemAlreadyExists(tabItemCloseable, out listOfElementsToBeRemoved))
                {
                    mainTabControl.Items.Add(tabItemCloseable);
                }

                // When shouldSetTabItemAsSelected is false, the current selection stays, and the
                // loop below collapses every tab except that selected one.
                if (shouldSetTabItemAsSelected)
                {
                    SetIndexOfActualInsertedTabItem(tabItemCloseable);
                }


                foreach (var item in mainTabControl.Items)
                {
                    //if the Tab is not selected then we have to hide
                    //the UIElement depending on the Visibility Enum
                    var closeableTabItem = item as CloseableBrarerixTabItem;

                    // Every item is cast without a null check, so the main tab control is expected
                    // to hold only CloseableBrarerixTabItem instances; anything else throws and is
                    // logged by the catch below.
                    if (!closeableTabItem.IsSelected)
                    {
                        closeableTabItem.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // The type of the selected tab is written to the main view model, so the
                        // view model records which kind of tab is showing after each add.
                        AppDataContext.MainViewModel.TabItemCloseableSelected = closeableTabItem.EImageType;
                        closeableTabItem.Visibility = Visibility.Visible;
                    }

                    // This runs after the selected and unselected step so it can override a
                    // collapse. Example: with tabs A, B (selected) and the USB log tab, A is
                    // collapsed, B is visible, and the USB log tab is visible even though it is
                    // not selected.
                    SetTabItemVisibleIfConditionsMatches(closeableTabItem);
                }
            }
            catch (Exception ex)
            {
                // Any exception while adding, selecting or setting visibility is logged and
                // swallowed, so callers get no failure signal.
                BrarerixLogger.LogBook.LogEntry("  MainTabControlAdd(1)", ex);
            }
        }

        /// <summary>
        /// This Methods clear all existing CloseableTabitems 
        /// </summary>
        public void ClearAllCloseableTabItems()
        {
            // The tab control may not exist yet; in that case only the cached fields below are
            // cleared.
            if (DialogViewsState.CH17Views.TabControlMainUI != null)
            {
                DialogViewsState.CH17Views.ClearTabControlItems();
                DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = null;
            }

            // Dropping every cache makes each property build a new tab and a new view on its next
            // read, so no view from before the clear is handed out again.
            _mTabItemEcloseableFirmwareUi = null;
            _mTabItemBrarerixECloseableUsbLogViewer = null;
            _mTabItemChargeDetailsListenMessungConfig = null;
            _mTabItemChargeDetailsListenMessungBarChart = null;
            _mTelerikMeasurementDataGridView = null;
            _mTabItemChargeDetailsListenMessungDataTable = null;
            _mTabitemChargeDataGridMessMode = null;
            _mTabitemUserDocumentation = null;
            _mTabitemPelnonoUserDocumentation = null;
            _mTabitemGridModeWithBars = null;
            _mTabItemBrarerixECloseableTelerikLineChartView = null;
            _mTabItemChargeDetailsListenMessungBoxPlot = null;
            _mTabItemProjectFolderImages = null;
            _mTabItemChargeReport = null;
            _mTabitemLogViewer = null;
            _mDeviceFirmwareUpdateUi = null;
        }

        /// <summary>
        ///     Method to check if the tabitem closeableSelectedItem is of closeableType ChargeData
        /// </summary>
        /// <param name="closeableSelectedItem"></param>
        /// <returns></returns>
        public bool IsSelectedTabItemChargeData(CloseableBrarerixTabItem closeableSelectedItem)
        {
            // Compares the tab's ID with seven IDs: charge settings, line chart, bar chart, data
            // table, grid header, grid with bars and box plot. The documentation, report,
            // firmware, USB log, imported images and log book tabs return false.
            var identSel = closeableSelectedItem.ID;

            var isitem = identSel.Equals(_tabitemChargeSettingsDisplayMode) ||
                         identSel.Equals(_tabitemTeleirkLineChartviewDisplayMode) ||
                         identSel.Equals(_tabitemBarChartDisplayMode) ||
                         identSel.Equals(_tabitemDatatableModeTelerik) ||
                         identSel.Equals(_tabitemMessgridModeHeader) ||
                         identSel.Equals(_tabitemMessgridWithBars) ||
                         identSel.Equals(TabitemBoxPlotChart);

            return isitem;
        }

        /// <summary>
        ///     Method to check if the tab item alreay exists
        /// </summary>
        /// <param name="tabItemCloseable"></param>
        /// <returns></returns>
        public bool IsTabItemAlreadyExists(CloseableBrarerixTabItem tabItemCloseable)
        {
            // Scans TabControlMainUI for an item with the same EImageType and Name. Items that are
            // not CloseableBrarerixTabItem are skipped, and a null argument always gives false.
            var mainTabControl = DialogViewsState.CH17Views.TabControlMainUI;
            bool alreadyExists = false;

            foreach (var item in mainTabControl.Items)
            {
                var tabItem = item as CloseableBrarerixTabItem;

                if (tabItem != null && tabItemCloseable != null)
                {
                    // The flag is overwritten for each item, but the break right after a match
                    // keeps the first true result.
                    alreadyExists = tabItem.EImageType == tabItemCloseable.EImageType && tabItem.Name.Equals(tabItemCloseable.Name);
                }

                if (alreadyExists)
                {
                    break;
                }
            }

            return alreadyExists;
        }

        /// <summary>
        ///     Method to check if the tabitem is already exists
        /// </summary>
        /// <param name="mTabitemHistogram"></param>
        /// <param name="listeOfElementsToBeRemoved">set to the existing tab item, if found</param>
        /// <returns></returns>
        private bool IsTabItemAlreadyExists(CloseableBrarerixTabItem mTabitemHistogram,
          out CloseableBrarerixTabItem listeOfElementsToBeRemoved)
        {
            // Same scan as the public overload, but it also hands back the matching item already
            // in the control. The out value stays null when nothing matches.
            var mainTabControl = DialogViewsState.CH17Views.TabControlMainUI;
            bool alreadyExists = false;
            listeOfElementsToBeRemoved = null;

            foreach (var item in mainTabControl.Items)
            {
                var tabItem = item as CloseableBrarerixTabItem;

                if (tabItem != null && mTabitemHistogram != null)
                {
                    alreadyExists = tabItem.EImageType == mTabitemHistogram.EImageType && tabItem.Name.Equals(mTabitemHistogram.Name);
                }

                if (alreadyExists)
                {
                    listeOfElementsToBeRemoved = tabItem;
                    break;
                }
            }

            return alreadyExists;
        }

        /// <summary>
        /// This Method is critical, sometimes we need to properly refresh the tab item with other content
        /// </summary>
        public void RefreshTabItemBrarerixECloseableChargeConfigViewContent()
        {
            try
            {
                // Reading the property first can drop and rebuild stale content for a changed
                // project. The returned tab is then removed from the main tab control through
                // CH17Views, and any exception is logged rather than thrown.
                DialogViewsState.CH17Views.RemoveCloseableTabItemControl(this.TabItemChargeDetailsListenMessungConfig);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("extractTabItemBrarerixTelerikChartView(12.03.1)", ex);
            }
        }

        /// <summary>
        ///     Method to remove specific tabitem if exiss in the main tab contol
        /// </summary>
        /// <param name="tabItem"></param>
        public void RemoveCloseableTabItemIfExists(CloseableBrarerixTabItem tabItem)
        {
            // Delegates straight to CH17Views. The cached field for the tab is left as it is, so
            // reading the matching property again returns the same tab object.
            DialogViewsState.CH17Views.RemoveCloseableTabItemControl(tabItem);
        }

        /// <summary>
        ///     Method to reset all closable tab items
        /// </summary>
        public void ResetAllCloseableTabItems()
        {
            // Empties the tab control and drops every cached tab and view. After this, each
            // property builds its tab from scratch on the next read.
            ClearAllCloseableTabItems();
            _mTabItemChargeDetailsListenMessungConfig = null;
            _mTabItemChargeDetailsListenMessungDataTable = null;
            _mTabItemChargeDetailsListenMessungBarChart = null;
            _mTabItemChargeDetailsListenMessungBoxPlot = null;
            _mTabItemBrarerixECloseableTelerikLineChartView = null;
        }

        /// <summary>
        /// Creates the line chart tab on first use and builds the Telerik line chart view only
        /// while the tab has no content. The view is built from the view model's BrarerixApp, its
        /// CurrentProject and that project's SelectedCharge; the project and charge are passed as
        /// null when the app or project is missing. A failure is logged and leaves Content null, so
        /// the next property read tries again.
        /// </summary>
        private void ExtractTabItemBrarerixTelerikChartView()
        {
            if (_mTabItemBrarerixECloseableTelerikLineChartView == null)
            {
                _mTabItemBrarerixECloseableTelerikLineChartView = new CloseableBrarerixTabItem(_tabitemTeleirkLineChartviewDisplayMode, ECloseableType.CH17ChargeHistoryLinechartTelerikUI);
            }

            if (_mTabItemBrarerixECloseableTelerikLineChartView.Content == null)
            {
                try
                {
                    var viewModel = ViewModel as DraveLioProViewModel;
                    var view = new TelerikLinesChartView(
                        viewModel.BrarerixApp,
                        viewModel.BrarerixApp?.CurrentProject,
                        viewModel.BrarerixApp?.CurrentProject?.SelectedCharge);

                    // The main window is stored in the view's Tag.
                    view.Tag = DialogViewsState.MainWindow;
                    view.VerticalContentAlignment = VerticalAlignment.Stretch;
                    view.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTabItemBrarerixECloseableTelerikLineChartView.Content = view;
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("extractTabItemBrarerixTelerikChartView(12.03.2)", ex);
                }
            }
        }

        /// <summary>
        /// Runs only when the data table tab has no content. Inside that branch the last part of
        /// the inner condition always holds, so every time the tab is empty a new
        /// TelerikMeasurementDataGridView is built, stored in the field, placed in the tab and
        /// given its title.
        /// </summary>
        private void InitializeTelerikDataGridView()
        {
            if (_mTabItemChargeDetailsListenMessungDataTable.Content == null)
            {
                if (ViewModel != null
                    || _mTelerikMeasurementDataGridView == null
                    || _mTabItemChargeDetailsListenMessungDataTable?.Content == null)
                {
                    _mTelerikMeasurementDataGridView = new TelerikMeasurementDataGridView(ViewModel as DraveLioProViewModel);
                    _mTelerikMeasurementDataGridView.VerticalContentAlignment = VerticalAlignment.Stretch;
                    _mTelerikMeasurementDataGridView.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    _mTelerikMeasurementDataGridView.DataContext = ViewModel;
                    _mTelerikMeasurementDataGridView.Background = Brushes.White;
                    _mTabItemChargeDetailsListenMessungDataTable.Content = _mTelerikMeasurementDataGridView;
                    _mTabItemChargeDetailsListenMessungDataTable.Title = Resources.TextHeaderMeasurementData;
                }

                // The grid view placed in the tab is also registered with DialogViewsState, so
                // code that reaches the grid through DialogViewsState works on the same instance
                // the tab shows.
                DialogViewsState.SetTelerikMeasurementDataGridView(_mTelerikMeasurementDataGridView);
            }
        }

        private bool IsFirmwareUpdating(CloseableBrarerixTabItem tabItemCloseable)
        {
            // Example: with IsFirmwareUpdatesRunning true, a tab of type
            // CH17ChargeFirmwareUpdateUI returns false and may be added, while a report viewer tab
            // returns true and AddTabItem stops.
            var closeableType = tabItemCloseable.EImageType;

            if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning &&
                closeableType != ECloseableType.CH17ChargeFirmwareUpdateUI)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to set the actual inserted tab item as selected one
        /// </summary>
        /// <param name="tabitem"></param>
        private void SetIndexOfActualInsertedTabItem(CloseableBrarerixTabItem tabitem)
        {
            try
            {
                CloseableBrarerixTabItem item = null;

                // Looks up the item by ID and EImageType, not by the EImageType and Name match
                // used when adding. An existing item with an equal ID and type is therefore
                // selected even when it is a different object from the one passed in.
                foreach (var elem in DialogViewsState.CH17Views.TabControlMainUI.Items)
                {
                    if (elem is CloseableBrarerixTabItem closeableItem
                        && closeableItem.ID == tabitem.ID
                        && closeableItem.EImageType == tabitem.EImageType)
                    {
                        item = elem as CloseableBrarerixTabItem;
                        break;
                    }
                }

                if (item != null)
                {
                    item.EImageType = tabitem.EImageType;

                    // During an import or export task the found tab is not selected, and the
                    // current selection stays in place.
                    if (!AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
                    {
                        DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = item;
                    }

                    // for the UsbLog viewer we want that it's shown 
                    if (item.ID == TabitemUsbLogViewer)
                    {
                        // The USB log tab is selected even while an import or export task runs.
                        DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = item;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during the lookup or selection are logged and swallowed, and AddTabItem
                // goes on with its visibility pass.
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.SetIndexOfActualInsertedTabItem()", ex);
            }
        }

        /// <summary>
        /// The firmware update and USB log tab items are always kept visible
        /// </summary>
        private void SetTabItemVisibleIfConditionsMatches(CloseableBrarerixTabItem tabItem)
        {
            // Compares IDs, not types, so any tab built with the firmware or USB log ID stays
            // visible after AddTabItem's collapse pass.
            if (tabItem.ID.Equals(TabitemChargeFirmwareUi) || tabItem.ID.Equals(TabitemUsbLogViewer))
            {
                tabItem.Visibility = Visibility.Visible;
            }
        }

        #endregion
    }
}
