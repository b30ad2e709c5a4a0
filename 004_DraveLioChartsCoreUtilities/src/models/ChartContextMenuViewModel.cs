/*
 * Builds the right-click menu for a Telerik line chart and handles its clicks. The handlers change
 * the selected ABrarerixCharge, its ChartAxisModel, the current project or the app's
 * AppAxisGlobalSettings, and most then ask the chart view model to replot through
 * OnPlotingLinesChart. The constructor stores the chart view model and charge, fills the palette
 * lists, builds the menu tree in InitializeContextSubMenuItems, and then names and wires the five
 * XY Eigenschaften entries. Submenu parents are long-lived fields that the builders refill, while
 * leaf entries are created fresh and carry their value in Tag and their identity in Name. Click
 * handlers find the clicked entry among its siblings by Name or Tag, set IsChecked on each
 * sibling, and refresh its check image through ContextMenuUtils.
 */
using DraveLio.Charts.Core.Utilities.models;
using DraveLio.Charts.Core.Utilities.Utils;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Charts.Models.UIControls;
using DraveLio.Core.Resources;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.ChartView;
using YAxisEigenschaften = DraveLio.Interfaces.V1.Model.ChartAxisModel;

namespace DraveLio.Charts.Core.Utilities.models
{
    /// <summary>
    /// One instance serves one chart view model and one charge. Because the submenu parents are
    /// fields reused across rebuilds, the builders that own them clear their Items before adding
    /// children. Without that, a second call to InitializeContextSubMenuItems would stack a second
    /// copy of the entries under the same parent.
    /// </summary>
    public class ChartContextMenuViewModel
    {
        /// <summary>
        /// Name of the numeric X-axis entry. MenuItemXAxisCategoryd_Click maps this Name to
        /// EChartXAxisPlotType.KATEGORIALE_ACHSE. BuildAxisCategoriesContextMenus checks the entry
        /// when the project already uses that plot type.
        /// </summary>
        private const string MENU_CATEGORY_AXIS = "menuItemCategory";

        /// <summary>
        /// Name of the date-time X-axis entry, which is built only for BrarerixCH17Application. The
        /// click handler maps this Name to EChartXAxisPlotType.ZEIT_ACHSE.
        /// </summary>
        private const string MENU_DATETIME_AXIS = "menuItemDateTimeCategory";

        public const string VERTICAL_LEFT_AXIS_01 = "Y_VERTICAL_LEFT_AXIS_01";

        public const string VERTICAL_LEFT_AXIS_02 = "Y_VERTICAL_LEFT_AXIS_02";

        public const string VERTICAL_LEFT_AXIS_03 = "Y_VERTICAL_LEFT_AXIS_03";

        public const string VERTICAL_RIGHT_AXIS_01 = "Y_VERTICAL_RIGHT_AXIS_01";

        public const string VERTICAL_RIGHT_AXIS_02 = "Y_VERTICAL_RIGHT_AXIS_02";

        /// <summary>
        /// Name compared with EChartSeriesType.AREA_SERIES in OnInitializedRadMenuItemChecked and
        /// in SubContextMenuLineSeriesSelected_Click.
        /// </summary>
        private const string AREA_SERIES = "AREA_SERIES";

        /// <summary>
        /// Name given to the series-type submenu customMenuItem05.
        /// </summary>
        private const string CONTEXT_MENU_SERIES_TYPE = "CONTEXT_MENU_SERIES_TYPE";

        private const string FASTLINE_SERIES = "FASTLINE_SERIES";

        private const string FONT_FAMILY_NAME = "Arial";

        /// <summary>
        /// Name given to the line-width submenu contextMenuLinienBreite.
        /// </summary>
        private const string LINEN_BREITE_AENDERN = "LINIEN_BREITE_AENDERN";

        /// <summary>
        /// The series-type handlers compare an entry's Name with LINES_SERIES, FASTLINE_SERIES and
        /// STEPLINE_SERIES to choose STANDARD_LINE, FAST_LINE or STEP_LINE. Renaming one of these
        /// strings changes which entry selects which series type.
        /// </summary>
        private const string LINES_SERIES = "LINE_SERIES";

        private const string STEPLINE_SERIES = "STEPLINE_SERIES";

        /// <summary>
        /// Each zoom click adds this value to horizontalScaleFactor. Starting from 1, the factor
        /// becomes 1.5 after one click and 2.0 after two, whichever zoom entry was clicked.
        /// </summary>
        private readonly double ZOOM_FACTOR = 0.5;

        private string CONTEXT_MENU_LEGEND_VISIBILITY = "CONTEXT_MENU_LEGEND_VISIBILITY";

        private string CONTEXT_MENU_MARKER_SIZES = "CONTEXT_MENU_MARKER_SIZES";

        /// <summary>
        /// The five CONTEXT_MENU_XY_* strings become the Names of the five XY Eigenschaften
        /// entries. The shared handler ContextMenuXYEigenschaftenLeftAxis01_Click reads them to
        /// tell which axis was clicked. A Name that matches none of the LEFT_02, LEFT_03, RIGHT_01
        /// or RIGHT_02 values falls back to ERSTE and YLeftAxis01.
        /// </summary>
        private string CONTEXT_MENU_XY_LEFT_01_VERTIAL_AXIS = "CONTEXT_MENU_XY_LEFT_01_VERTIAL_AXIS";

        private string CONTEXT_MENU_XY_LEFT_02_VERTIAL_AXIS = "CONTEXT_MENU_XY_LEFT_02_VERTIAL_AXIS";

        private string CONTEXT_MENU_XY_LEFT_03_VERTIAL_AXIS = "CONTEXT_MENU_XY_LEFT_03_VERTIAL_AXIS";

        private string CONTEXT_MENU_XY_RIGHT_01_VERTIAL_AXIS = "CONTEXT_MENU_XY_RIGHT_01_VERTIAL_AXIS";

        private string CONTEXT_MENU_XY_RIGHT_02_VERTIAL_AXIS = "CONTEXT_MENU_XY_RIGHT_02_VERTIAL_AXIS";

        private string CONTEXT_MENU_ZOOM_VISIBILITY = "CONTEXT_MENU_ZOOM_VISIBILITY";

        /// <summary>
        /// The zoom entries are told apart by the Name that InitializeChartZoomMenus gives them,
        /// not by their field names. ContextMenuZoomReset_Click turns that Name into an
        /// EChartZoomCategory.
        /// </summary>
        private BrarerixMenuItem contextMenuHorizontalZoomIn = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuHOrizontalZoomInPlusOffset = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuHorizontalZoomOut = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuHorizontalZoomOutPlusOffset = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the line-width entries 1 through 10. Each entry's Tag holds the width as a
        /// boxed int.
        /// </summary>
        private BrarerixMenuItem contextMenuLinienBreite = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuVerticalZoomIn = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuVerticalZoomOut = new BrarerixMenuItem();

        /// <summary>
        /// One entry per Y-axis position: ERSTE, ZWEITE, DRITTE, YIERTE and FUENFTE. An entry is
        /// added to menuItemMainXYEigenschaften only while the charge has a visible series on that
        /// axis. All five entries share one click handler, which tells them apart by Name.
        /// </summary>
        private BrarerixMenuItem contextMenuXYEigenschaftenLeftAxis01 = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuXYEigenschaftenLeftAxis02 = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuXYEigenschaftenLeftAxis03 = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuXYEigenschaftenRightAxis01 = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuXYEigenschaftenRightAxis02 = new BrarerixMenuItem();

        private BrarerixMenuItem contextMenuZoomReset = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the series-type entries (standard, fast and step line). It is named
        /// CONTEXT_MENU_SERIES_TYPE.
        /// </summary>
        private BrarerixMenuItem customMenuItem05 = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the five per-axis submenus. Each of those lists the visible series and checks
        /// those already placed on that axis.
        /// </summary>
        private BrarerixMenuItem customMenuItemAnzeigeYAxis = new BrarerixMenuItem();

        /// <summary>
        /// Parent of one entry per listed series. Clicking an entry toggles that series' IsVisible,
        /// together with every other series that has the same sensor material.
        /// </summary>
        private BrarerixMenuItem customMenuItemDatenAusblenden = new BrarerixMenuItem();

        /// <summary>
        /// The per-axis submenus, one per EYAxisLocation value. AnzeigeMessdatenAufVerticalAxen
        /// clears and refills them, and UpDateCheckedMenuItems refreshes their check marks after a
        /// series is moved.
        /// </summary>
        private BrarerixMenuItem customMenuItemLeftVerticalAxis01 = new BrarerixMenuItem();

        private BrarerixMenuItem customMenuItemLeftVerticalAxis02 = new BrarerixMenuItem();

        private BrarerixMenuItem customMenuItemLeftVerticalAxis03 = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the two legend entries named LEGEND_SHOW and LEGEND_HIDE.
        /// </summary>
        private BrarerixMenuItem customMenuItemLegends = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the marker-size entries 0 and 2 through 10. Each entry's Tag holds its size as
        /// an int.
        /// </summary>
        private BrarerixMenuItem customMenuItemMarker = new BrarerixMenuItem();

        private BrarerixMenuItem customMenuItemRightVerticalAxis01 = new BrarerixMenuItem();

        private BrarerixMenuItem customMenuItemRightVerticalAxis02 = new BrarerixMenuItem();

        /// <summary>
        /// Parent of the five zoom entries, which all share ContextMenuZoomReset_Click.
        /// </summary>
        private BrarerixMenuItem customMenuItemsZoom = new BrarerixMenuItem();

        /// <summary>
        /// Starts at 1, and ContextMenuZoomReset_Click raises it by ZOOM_FACTOR on each zoom click.
        /// </summary>
        private double horizontalScaleFactor = 1;

        /// <summary>
        /// Names of the two legend entries. ContextMenuItemLegendVisibility_Click compares them to
        /// decide whether ViewModel.ShowLegend becomes true or false.
        /// </summary>
        private string LEGEND_HIDE = "LEGEND_HIDE";

        private string LEGEND_SHOW = "LEGEND_SHOW";

        /// <summary>
        /// The root menu. InitializeContextSubMenuItems replaces it with a new instance on each
        /// call, so a reference held to an earlier root no longer matches MainContextMenu.
        /// </summary>
        private BrarerixContextMenu m_MainContextMenu;

        private BrarerixMenuItem m_ContextMenuXAxisCategories = new BrarerixMenuItem();

        /// <summary>
        /// m_Palettes and m_PalettesObject are parallel lists. The name at index i belongs to the
        /// ChartPalette at index i, and that is how PaletteItem_Click turns a clicked name into a
        /// palette. Adding to one list without adding to the other at the same position shifts
        /// every later pairing.
        /// </summary>
        private List<string> m_Palettes = new List<string>();

        private List<ChartPalette> m_PalettesObject = new List<ChartPalette>();

        /// <summary>
        /// The charge whose ChartAxisModel and series the menu reads and writes. The builders guard
        /// it with ?., but menucontextChangeLineWidth_Click, SubContextMarkerSize_Click and
        /// UpdateSelectedXYAxisEigenschaften use it directly, so they require a charge.
        /// </summary>
        private ABrarerixCharge m_SelectedCharge;

        /// <summary>
        /// Parent of the XY Eigenschaften entries. AddContextMenuXYEigenschaften clears and refills
        /// it on each build.
        /// </summary>
        private BrarerixMenuItem menuItemMainXYEigenschaften = new BrarerixMenuItem();

        private BrarerixMenuItem menuItemPalette = new BrarerixMenuItem();

        /// <summary>
        /// The zoom Names map to categories as follows, both in ContextMenuZoomReset_Click and in
        /// InitializeChartZoomMenus. NO_ZOOM maps to NOZOOM, ZOOM_RESET to ZOOM_IN, X_AXIS_ZOOMEN
        /// to ZOOM_OUT, Y_AXIS_ZOOMEN to ZOOM_VERTICAL_IN, and XY_AXIS_ZOOMEN to
        /// ZOOM_VERIKAL_IN_OUT.
        /// </summary>
        private string NO_ZOOM = "ZOOM_RESET_LABEL";

        private DraveLioProViewModel MainAppViewModel;

        private string X_AXIS_ZOOMEN = "ZOOM_OUT_LABEL";

        private string XY_AXIS_ZOOMEN = "VERTICAL_ZOOM_OUT_LABEL";

        private string Y_AXIS_ZOOMEN = "VERTICAL_ZOOM_IN_LABEL";

        private string ZOOM_RESET = "ZOOM_IN_LABEL";

        /// <summary>
        /// The order of steps matters. ViewModel must be set before the menu is built, because the
        /// legend and zoom builders read ViewModel.BrarerixApp without null checks. The palette
        /// lists are filled before the menu too. The XY entries get their Names and handlers only
        /// after the first build.
        /// </summary>
        public ChartContextMenuViewModel(
            TelerikLinesChartViewViewModel telerikLineChartViewVM,
            ABrarerixCharge brarerixCharge)
        {
            // The cast uses as, so MainAppViewModel is null when the resolved object is not a
            // DraveLioProViewModel.
            this.MainAppViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            m_SelectedCharge = brarerixCharge;
            this.ViewModel = telerikLineChartViewVM;
            this.InitializeAllPaletttes();
            InitializeContextSubMenuItems();
            // The XY entries are the same field objects that the first build may already have
            // placed in menuItemMainXYEigenschaften. Setting their Name and Click here therefore
            // also affects the entries already in the menu.
            InitializeXYAxisEigenschaften();
        }

        /// <summary>
        /// Resolves the report service from DialogIoc on every read instead of keeping a reference.
        /// </summary>
        public IDraveLioReportService _dialogService => DialogIoc.Instance.Resolve<IDraveLioReportService>();

        /// <summary>
        /// Window.GetWindow returns the window that hosts ChartView, or null when the chart is not
        /// in any window.
        /// </summary>
        public Window CurrentWindow => Window.GetWindow(ViewModel.ChartView);

        /// <summary>
        /// The constructor has already built the menu, so this getter normally returns the existing
        /// root. It rebuilds only when m_MainContextMenu is null.
        /// </summary>
        public BrarerixContextMenu MainContextMenu
        {
            get
            {
                if (m_MainContextMenu == null)
                {
                    InitializeContextSubMenuItems();
                }
                return m_MainContextMenu;
            }
        }

        public TelerikLinesChartViewViewModel ViewModel { get; private set; }

        /// <summary>
        /// The order of the calls below is the visual order of the menu. It runs from the report
        /// item, export, show-all and clipboard entries, through X-axis kind, line width, axis
        /// assignment, hide/show data, XY Eigenschaften and series type, down to marker, legend and
        /// zoom. It requires a non-null ViewModel with BrarerixApp.
        /// </summary>
        public void InitializeContextSubMenuItems()
        {
            m_MainContextMenu = new BrarerixContextMenu();
            // The icon is loaded through a pack URI from the DraveLio.Core.Resources assembly.
            var brarerixMenuReportItem = new BrarerixMenuItem
            {
                Icon = new Image { Source = new BitmapImage(new Uri("pack://application:,,,/DraveLio.Core.Resources;component/Resources/letter-r-24.png")) },
                FontWeight = FontWeights.Medium,
            };


            m_MainContextMenu.Items.Add(brarerixMenuReportItem);


            // Visibility.Hidden keeps the entry's layout slot in the menu, unlike Collapsed, so an
            // unavailable report function leaves a blank row.
            brarerixMenuReportItem.Visibility = _dialogService.IsReportFunctionsAvailabe ? Visibility.Visible : Visibility.Hidden;
            brarerixMenuReportItem.Header = Resources.TextAddSnapToReportTemplate;
            brarerixMenuReportItem.Click += MenuReportImage_Click;

            var seperator = new BrarerixSeparator();

            m_MainContextMenu.Items.Add(seperator);
            seperator = new BrarerixSeparator();

            m_MainContextMenu.Items.Add(seperator);

            var menuItemMainDiagrammExportierung = new BrarerixMenuItem();



            m_MainContextMenu.Items.Add(menuItemMainDiagrammExportierung);
            menuItemMainDiagrammExportierung.Header = Resources.TextExportDiagramm;
            menuItemMainDiagrammExportierung.Click += MenuItemDiagramExport_Click;

            var menuItemShowAllMeasurements = new BrarerixMenuItem();



            m_MainContextMenu.Items.Add(menuItemShowAllMeasurements);
            menuItemShowAllMeasurements.Header = Resources.TextShowAllMeasurements;
            menuItemShowAllMeasurements.Click += this.menuItemShowAllBatches_Click;

            // The clipboard entry is fully set up first and added to the root after the separator
            // that follows.
            var customMenuItemCopyToClipboard = new BrarerixMenuItem();
            customMenuItemCopyToClipboard.Header = Resources.TextDiagrammZwischenablagen;
            customMenuItemCopyToClipboard.Click += CustomMenuItemCopyToClipboard_Click;

            var customMenuItemSeperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(customMenuItemSeperator);
            m_MainContextMenu.Items.Add(customMenuItemCopyToClipboard);

            // The X-axis kind submenu is added at this point, so it sits between the clipboard
            // entry and the line-width submenu.
            BuildAxisCategoriesContextMenus();
            // The submenu field keeps its children from the previous build, so it is cleared
            // before the widths are added again.
            contextMenuLinienBreite.Items.Clear();
            contextMenuLinienBreite.Name = LINEN_BREITE_AENDERN;
            contextMenuLinienBreite.Header = Resources.TextLineSeries;

            seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);

            m_MainContextMenu.Items.Add(contextMenuLinienBreite);
            // Offers widths 1 through 10. Tag stores the int that menucontextChangeLineWidth_Click
            // casts back. For example, a SeriesLineWidth of 3 checks entry "3", and a width
            // outside 1..10 leaves every entry unchecked.
            for (int i = 1; i <= 10; i++)
            {
                BrarerixMenuItem charXAxisMenuItem = new BrarerixMenuItem();
                charXAxisMenuItem.Header = i.ToString();
                charXAxisMenuItem.Tag = i;
                charXAxisMenuItem.Header = i.ToString();
                charXAxisMenuItem.IsCheckable = true;
                charXAxisMenuItem.Click += this.menucontextChangeLineWidth_Click;
                charXAxisMenuItem.IsChecked = false;
                // Without a ChartAxisModel no width is checked.
                if (m_SelectedCharge?.ChartAxisModel != null)
                {
                    if (i == m_SelectedCharge.ChartAxisModel.SeriesLineWidth)
                    {
                        charXAxisMenuItem.IsChecked = true;
                    }
                }
                // The check image is refreshed after IsChecked is final, so the icon matches the
                // state.
                ContextMenuUtils.SetMenuItemCheckedImage(charXAxisMenuItem);
                contextMenuLinienBreite.Items.Add(charXAxisMenuItem);
            }

            seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);

            // These four builders each append their own submenu to the root, in this order: axis
            // assignment, hide/show data, XY Eigenschaften, series type.
            AnzeigeMessdatenAufVerticalAxen();
            AddContextMenuMessDatenAusblenden();
            AddContextMenuXYEigenschaften();
            InitializeContextMenuLineSeriesCategories();

            seperator = new BrarerixSeparator();

            m_MainContextMenu.Items.Add(seperator);

            // Marker, legend and zoom submenus form the bottom of the menu, in this order.
            InitializeContextMenuMarkerSize();
            InitializeLegendContextMenu();
            InitializeZoomResetContextMenu();
            ContextMenuUtils.SetMenuItemCheckedImage(menuItemMainXYEigenschaften);
            // Only top-level entries are stretched. Separators become null through the as cast and
            // SetMenuItemAlignments returns early for them.
            OnExecuteFormatMenuItems(m_MainContextMenu);
        }

        /// <summary>
        /// Maps ChartAxisModel.SelectedYAxisPosition to its entry field: ERSTE to LeftAxis01,
        /// ZWEITE to LeftAxis02, DRITTE to LeftAxis03, YIERTE to RightAxis01, FUENFTE to
        /// RightAxis02. It then checks the child of menuItemMainXYEigenschaften with that Name and
        /// unchecks the others. A position matching none of these leaves every check unchanged.
        /// </summary>
        internal void UpdateSelectedXYAxisEigenschaften()
        {
            YAxisEigenschaften model = m_SelectedCharge.ChartAxisModel;

            BrarerixMenuItem selectedMenuItem = null;

            if (model.SelectedYAxisPosition == EYAxisLocation.ERSTE)
            {
                selectedMenuItem = contextMenuXYEigenschaftenLeftAxis01;
            }
            else if (model.SelectedYAxisPosition == EYAxisLocation.ZWEITE)
            {
                selectedMenuItem = contextMenuXYEigenschaftenLeftAxis02;
            }
            else if (model.SelectedYAxisPosition == EYAxisLocation.DRITTE)
            {
                selectedMenuItem = contextMenuXYEigenschaftenLeftAxis03;
            }
            else if (model.SelectedYAxisPosition == EYAxisLocation.YIERTE)
            {
                selectedMenuItem = contextMenuXYEigenschaftenRightAxis01;
            }
            else if (model.SelectedYAxisPosition == EYAxisLocation.FUENFTE)
            {
                selectedMenuItem = contextMenuXYEigenschaftenRightAxis02;
            }

            foreach (var menuItemObject in menuItemMainXYEigenschaften.Items)
            {
                var menuItem = menuItemObject as BrarerixMenuItem;
                if (menuItem != null && selectedMenuItem != null)
                {
                    // Entries are compared by Name, so the comparison depends on
                    // InitializeXYAxisEigenschaften having given each entry its distinct
                    // CONTEXT_MENU_XY_* Name.
                    if (!menuItem.Name.Equals(selectedMenuItem.Name))
                    {
                        menuItem.IsChecked = false;
                    }
                    else
                    {
                        menuItem.IsChecked = true;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItem);
                }
            }
        }

        /// <summary>
        /// Copies the main title, then copies the label the dialog edited under
        /// modelChart.YLeftAxis into the charge's axis for the given location. For example, FUENFTE
        /// writes YRightAxis02.YLabel. A location matching no branch changes only the title.
        /// </summary>
        static void OnSetChartTitleAndLabel(ABrarerixCharge selectedCharge, YAxisEigenschaften modelChart, EYAxisLocation yAxisLocation)
        {
            selectedCharge.ChartAxisModel.MainTitleChartArea = modelChart.MainTitleChartArea;
            if (yAxisLocation == EYAxisLocation.ERSTE)
            {
                selectedCharge.ChartAxisModel.YLeftAxis01.YLabel = modelChart.YLeftAxis.YLabel;
            }
            else if (yAxisLocation == EYAxisLocation.ZWEITE)
            {
                selectedCharge.ChartAxisModel.YLeftAxis02.YLabel = modelChart.YLeftAxis.YLabel;
            }
            else if (yAxisLocation == EYAxisLocation.DRITTE)
            {
                selectedCharge.ChartAxisModel.YLeftAxis03.YLabel = modelChart.YLeftAxis.YLabel;
            }
            else if (yAxisLocation == EYAxisLocation.YIERTE)
            {
                selectedCharge.ChartAxisModel.YRightAxis01.YLabel = modelChart.YLeftAxis.YLabel;
            }
            else if (yAxisLocation == EYAxisLocation.FUENFTE)
            {
                selectedCharge.ChartAxisModel.YRightAxis02.YLabel = modelChart.YLeftAxis.YLabel;
            }
        }

        /// <summary>
        /// Stretches the item and its content in both directions. A null item is ignored, which
        /// lets callers pass the result of an as cast directly.
        /// </summary>
        static void SetMenuItemAlignments(BrarerixMenuItem menuItem)
        {
            if (menuItem is null)
            {
                return;
            }
            menuItem.VerticalAlignment = VerticalAlignment.Stretch;
            menuItem.HorizontalAlignment = HorizontalAlignment.Stretch;
            menuItem.VerticalContentAlignment = VerticalAlignment.Stretch;
            menuItem.HorizontalContentAlignment = HorizontalAlignment.Stretch;
        }

        /// <summary>
        /// The submenu and its separator go into the root even when the charge has no CSV data, so
        /// the submenu then shows with no entries. Each listed series gets a checkable entry
        /// followed by a separator.
        /// </summary>
        void AddContextMenuMessDatenAusblenden()
        {
            customMenuItemDatenAusblenden.Items.Clear();
            customMenuItemDatenAusblenden.Header = Resources.TextMessdatenAusblendenAnzeigen;

            var customMenuItemSeparator01 = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(customMenuItemSeparator01);

            m_MainContextMenu.Items.Add(customMenuItemDatenAusblenden);
            // Tracks whether a series has been listed yet, so that the extra separator below is
            // added to the root at most once, and not at all when every series is filtered out.
            bool firstView = false;
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }


            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                // Series whose material is not a default one, and series with alternated
                // measurement points, get no entry here.
                if (item.Sensor.Material.IsNonDefaultMaterialIds() || item.IsAlternatedMessPoints)
                {
                    continue;
                }

                // The header is the sensor's friendly name in the series' current unit system.
                string series = item.Sensor.GetFriendlySeriesNameByGivenSensor(item.CurentUnitSystem);
                BrarerixMenuItem menuItem = new BrarerixMenuItem();
                menuItem.Header = series;

                var seperator = new BrarerixSeparator();

                // The series object is stored in Tag. SubMenuDisplayData_Click finds the clicked
                // entry by comparing Tags.
                menuItem.Tag = item;
                menuItem.Click += this.SubMenuDisplayData_Click;

                customMenuItemDatenAusblenden.Items.Add(menuItem);
                customMenuItemDatenAusblenden.Items.Add(seperator);


                // The check mark mirrors the series' current IsVisible.
                if (item.IsVisible)
                {
                    menuItem.IsChecked = true;
                }
                else
                {
                    menuItem.IsChecked = false;
                }

                ContextMenuUtils.SetMenuItemCheckedImage(menuItem);

                if (!firstView)
                {
                    firstView = true;
                    var seperator02 = new BrarerixSeparator();

                    m_MainContextMenu.Items.Add(seperator02);
                }

            }
        }

        /// <summary>
        /// Appends an entry with an icon and a medium font that removes the default snapshot images
        /// from the report. Like the add-to-report entry, it is Hidden when the report service
        /// reports its functions as unavailable.
        /// </summary>
        void AddContextMenuRemoveReportImages()
        {
            var brarerixMenuReportItem = new BrarerixMenuItem();
            var ralvoDorervice = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            brarerixMenuReportItem.Visibility = ralvoDorervice.IsReportFunctionsAvailabe ? Visibility.Visible : Visibility.Hidden;





            brarerixMenuReportItem.Icon = new Image { Source = new BitmapImage(new Uri("pack://application:,,,/DraveLio.Core.Resources;component/Resources/remove-image-24.png")) };
            brarerixMenuReportItem.FontWeight = FontWeights.Medium;

            m_MainContextMenu.Items.Add(brarerixMenuReportItem);





            brarerixMenuReportItem.Header = Resources.TextRemoveDefaultReportImages;
            brarerixMenuReportItem.Click += MenuItemRemoveDefaultReportImages_Click;

        }

        /// <summary>
        /// Lists the visible series with a default material under parentContextMenu, each followed
        /// by a separator. An entry is checked only when its sensor's YAxisLocation equals
        /// refYAxis. For example, visible series on ERSTE, ZWEITE and ERSTE, listed under the ERSTE
        /// submenu, give checked, unchecked, checked. The clicked entry's Tag carries the series to
        /// the handler.
        /// </summary>
        void AddContextMenuSubMenu(BrarerixMenuItem parentContextMenu, EYAxisLocation refYAxis, RoutedEventHandler customMenuItem_Click)
        {
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }
            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.Material.IsNonDefaultMaterialIds())
                {
                    continue;
                }

                if (!item.IsVisible)
                {
                    continue;
                }

                string series = item.Sensor.GetFriendlySeriesNameByGivenSensor(item.CurentUnitSystem);

                BrarerixMenuItem menuItem = new BrarerixMenuItem();
                menuItem.Header = series;

                var seperator = new BrarerixSeparator();

                menuItem.Tag = item;
                // Removing the handler first guards against wiring it twice. On a freshly created
                // item there is nothing to remove.
                menuItem.Click -= (customMenuItem_Click);
                menuItem.Click += (customMenuItem_Click);
                // The parent's Tag is overwritten on each pass, so after the loop it holds the
                // last series listed.
                parentContextMenu.Tag = item;

                parentContextMenu.Items.Add(menuItem);
                parentContextMenu.Items.Add(seperator);

                menuItem.IsChecked = false;

                if (item.Sensor.YAxisLocation == refYAxis)
                {
                    menuItem.IsChecked = item.IsVisible;
                }
                ContextMenuUtils.SetMenuItemCheckedImage(menuItem);

            }
        }

        /// <summary>
        /// Clears the XY Eigenschaften submenu, adds it to the root, and then lets each per-axis
        /// adder append its entry. The adders run in order ERSTE, ZWEITE, DRITTE, YIERTE, FUENFTE,
        /// which is the visual order.
        /// </summary>
        void AddContextMenuXYEigenschaften()
        {
            menuItemMainXYEigenschaften.Items.Clear();
            menuItemMainXYEigenschaften.Header = Resources.TextXYAscheneigenschaften;

            m_MainContextMenu.Items.Add(menuItemMainXYEigenschaften);

            AddFirstYLeftVerticalAxis();
            AddSecondYLeftVerticalAxis02();
            AddThirdYLeftVerticalAxis03();
            AddFirstRightVerticalAxis01();
            AddFirstRightVerticalAxis02();
        }

        /// <summary>
        /// Adds the entry for the YIERTE axis with a separator before and after it. The Contains
        /// check keeps a single entry when several series share this axis.
        /// </summary>
        void AddFirstRightVerticalAxis01()
        {
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }

            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.YAxisLocation == EYAxisLocation.YIERTE)
                {


                    if (!item.IsVisible)
                    {
                        return;
                    }
                    contextMenuXYEigenschaftenRightAxis02.Visibility = Visibility.Visible;
                    if (!IsRadMenuItemContains(menuItemMainXYEigenschaften, contextMenuXYEigenschaftenRightAxis01))
                    {
                        var separator = new BrarerixSeparator();

                        menuItemMainXYEigenschaften.Items.Add(separator);
                        contextMenuXYEigenschaftenRightAxis01.Header = Resources.TextXYEigenschaftenFirstRightAxis;
                        var separator01 = new BrarerixSeparator();
                        menuItemMainXYEigenschaften.Items.Add(contextMenuXYEigenschaftenRightAxis01);

                        menuItemMainXYEigenschaften.Items.Add(separator01);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entry for the FUENFTE axis, followed by a separator. The Contains check adds it
        /// only once, however many series sit on that axis.
        /// </summary>
        void AddFirstRightVerticalAxis02()
        {
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }

            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.YAxisLocation == EYAxisLocation.FUENFTE)
                {


                    if (!item.IsVisible)
                    {
                        return;
                    }
                    contextMenuXYEigenschaftenRightAxis02.Visibility = Visibility.Visible;
                    if (!IsRadMenuItemContains(menuItemMainXYEigenschaften, contextMenuXYEigenschaftenRightAxis02))
                    {
                        contextMenuXYEigenschaftenRightAxis02.Header = Resources.TextXYEigenschaftenSecondRightAxis;
                        var separator = new BrarerixSeparator();

                        menuItemMainXYEigenschaften.Items.Add(contextMenuXYEigenschaftenRightAxis02);
                        menuItemMainXYEigenschaften.Items.Add(separator);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entry for the ERSTE axis, followed by a separator. Unlike its sibling adders,
        /// its guard also returns when ListeMessReihen itself is null.
        /// </summary>
        void AddFirstYLeftVerticalAxis()
        {
            if (m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen == null)
            {
                return;
            }

            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.YAxisLocation == EYAxisLocation.ERSTE)
                {




                    if (!item.IsVisible)
                    {
                        return;
                    }
                    contextMenuXYEigenschaftenLeftAxis01.Header = Resources.TextXYEigenschaftenFirstAxis;

                    // The entry object is reused, so this check stops it from being added a second
                    // time when several visible series share the ERSTE axis.
                    if (!IsRadMenuItemContains(menuItemMainXYEigenschaften, contextMenuXYEigenschaftenLeftAxis01) && !menuItemMainXYEigenschaften.Items.Contains(contextMenuXYEigenschaftenLeftAxis01))
                    {
                        var separator = new BrarerixSeparator();

                        menuItemMainXYEigenschaften.Items.Add(contextMenuXYEigenschaftenLeftAxis01);



                        menuItemMainXYEigenschaften.Items.Add(separator);
                    }


                }
            }
        }

        /// <summary>
        /// Adds one entry per name in m_Palettes, tagged with that name, and appends the palette
        /// submenu to the root. It reads ViewModel.CurrentSelectedChartPalette.Name, so a selected
        /// palette must be set before it runs.
        /// </summary>
        void AddPaletteMenuSubItems()
        {
            menuItemPalette.Header = Resources.TextHeaderPalette;

            foreach (var paletteItem in m_Palettes)
            {
                BrarerixMenuItem menuItemWindows8 = new BrarerixMenuItem();
                menuItemWindows8.Tag = paletteItem;
                menuItemWindows8.Header = paletteItem;
                SetMenuItemAlignments(menuItemWindows8);
                menuItemWindows8.Click += PaletteItem_Click;
                menuItemPalette.Items.Add(menuItemWindows8);

                menuItemWindows8.IsChecked = false;

                // The check mark is set by comparing the name of the current palette with the entry's
                // string.
                if (ViewModel.CurrentSelectedChartPalette.Name.Equals(paletteItem))
                {
                    menuItemWindows8.IsChecked = true;
                }
                ContextMenuUtils.SetMenuItemCheckedImage(menuItemWindows8);
            }
            m_MainContextMenu.Items.Add(menuItemPalette);
        }

        /// <summary>
        /// Adds the entry for the ZWEITE axis, followed by a separator. The Contains check keeps it
        /// to one entry.
        /// </summary>
        void AddSecondYLeftVerticalAxis02()
        {
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }

            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.YAxisLocation == EYAxisLocation.ZWEITE)
                {

                    if (!item.IsVisible)
                    {
                        return;
                    }

                    if (!IsRadMenuItemContains(menuItemMainXYEigenschaften, contextMenuXYEigenschaftenLeftAxis02))
                    {
                        contextMenuXYEigenschaftenLeftAxis02.Header = Resources.TextXYEigenschaftenSecondAxis;
                        var separator = new BrarerixSeparator();

                        menuItemMainXYEigenschaften.Items.Add(contextMenuXYEigenschaftenLeftAxis02);



                        menuItemMainXYEigenschaften.Items.Add(separator);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entry for the DRITTE axis, followed by a separator. The Contains check keeps it
        /// to one entry.
        /// </summary>
        void AddThirdYLeftVerticalAxis03()
        {
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }

            var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            foreach (var item in seriesList)
            {
                if (item.Sensor.YAxisLocation == EYAxisLocation.DRITTE)
                {


                    if (!item.IsVisible)
                    {
                        return;
                    }

                    if (!IsRadMenuItemContains(menuItemMainXYEigenschaften, contextMenuXYEigenschaftenLeftAxis03))
                    {
                        contextMenuXYEigenschaftenLeftAxis03.Header = Resources.TextXYEigenschaftenThirdAxis;
                        var separator = new BrarerixSeparator();

                        menuItemMainXYEigenschaften.Items.Add(contextMenuXYEigenschaftenLeftAxis03);



                        menuItemMainXYEigenschaften.Items.Add(separator);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the axis-assignment submenu. It holds five child submenus in the order ERSTE,
        /// ZWEITE, DRITTE, YIERTE, FUENFTE, with separators between them. Each child is filled by
        /// AddContextMenuSubMenu with its own location and its own click handler, so a click
        /// already knows its target axis.
        /// </summary>
        void AnzeigeMessdatenAufVerticalAxen()
        {
            customMenuItemAnzeigeYAxis.Items.Clear();

            customMenuItemAnzeigeYAxis.Header = Resources.TextVerschiebenMessdatenYAxis;
            m_MainContextMenu.Items.Add(customMenuItemAnzeigeYAxis);

            var seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);

            seperator = new BrarerixSeparator();

            customMenuItemAnzeigeYAxis.Items.Add(seperator);

            customMenuItemLeftVerticalAxis01.Items.Clear();
            customMenuItemLeftVerticalAxis01.Header = Resources.TextFirstVerticalYAxis;
            customMenuItemAnzeigeYAxis.Items.Add(customMenuItemLeftVerticalAxis01);
            seperator = new BrarerixSeparator();

            customMenuItemAnzeigeYAxis.Items.Add(seperator);
            EYAxisLocation refYAxis = EYAxisLocation.ERSTE;
            AddContextMenuSubMenu(customMenuItemLeftVerticalAxis01, refYAxis, CustomMenuItemLeftVerticalAxis01_Click);

            customMenuItemLeftVerticalAxis02.Items.Clear();
            customMenuItemLeftVerticalAxis02.Header = Resources.TextSecondVerticalYAxis;

            customMenuItemAnzeigeYAxis.Items.Add(customMenuItemLeftVerticalAxis02);
            seperator = new BrarerixSeparator();

            customMenuItemAnzeigeYAxis.Items.Add(seperator);
            refYAxis = EYAxisLocation.ZWEITE;
            AddContextMenuSubMenu(customMenuItemLeftVerticalAxis02, refYAxis, CustomMenuItemLeftVerticalAxis02_Click);

            customMenuItemLeftVerticalAxis03.Items.Clear();

            customMenuItemLeftVerticalAxis03.Header = Resources.TextThirdVerticalYAxis;
            customMenuItemAnzeigeYAxis.Items.Add(customMenuItemLeftVerticalAxis03);

            refYAxis = EYAxisLocation.DRITTE;

            AddContextMenuSubMenu(customMenuItemLeftVerticalAxis03, refYAxis, CustomMenuItemLeftVerticalAxis03_Click);

            var seperatorTheSecond = new BrarerixSeparator();
            customMenuItemAnzeigeYAxis.Items.Add(seperatorTheSecond);

            seperatorTheSecond = new BrarerixSeparator();
            customMenuItemAnzeigeYAxis.Items.Add(seperatorTheSecond);


            customMenuItemRightVerticalAxis01.Items.Clear();
            customMenuItemRightVerticalAxis01.Header = Resources.TextFirstRightVerticalYAxis;
            customMenuItemAnzeigeYAxis.Items.Add(customMenuItemRightVerticalAxis01);
            seperator = new BrarerixSeparator();

            customMenuItemAnzeigeYAxis.Items.Add(seperator);
            refYAxis = EYAxisLocation.YIERTE;
            AddContextMenuSubMenu(customMenuItemRightVerticalAxis01, refYAxis, CustomMenuItemRightVerticalAxis01_Click);

            customMenuItemRightVerticalAxis02.Items.Clear();
            customMenuItemRightVerticalAxis02.Header = Resources.TextSecondRightVerticalYAxis;

            customMenuItemAnzeigeYAxis.Items.Add(customMenuItemRightVerticalAxis02);
            seperator = new BrarerixSeparator();

            customMenuItemAnzeigeYAxis.Items.Add(seperator);
            refYAxis = EYAxisLocation.FUENFTE;
            AddContextMenuSubMenu(customMenuItemRightVerticalAxis02, refYAxis, CustomMenuItemRightVerticalAxis02_Click);
        }

        /// <summary>
        /// Builds the X-axis kind submenu. The date-time option exists only for the
        /// BrarerixCH17Application app, and the numeric option is always present.
        /// </summary>
        void BuildAxisCategoriesContextMenus()
        {
            // This is null when any link in the chain is null. In that case neither X-axis entry
            // gets checked.
            var currentXAxisChartPlottType = this.ViewModel?.BrarerixApp?.CurrentProject?.XAxisLineChartPlotType;
            m_ContextMenuXAxisCategories.Header = Resources.TextXAxisCategory;
            m_ContextMenuXAxisCategories.FontWeight = FontWeights.Medium;

            var seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);
            m_MainContextMenu.Items.Add(m_ContextMenuXAxisCategories);

            // The date-time entry is built only when the app is a BrarerixCH17Application, so it
            // comes before the numeric entry.
            if (this.ViewModel?.BrarerixApp is BrarerixCH17Application)
            {
                var menuItemXAxisCategory02 = new BrarerixMenuItem();
                menuItemXAxisCategory02.FontWeight = FontWeights.Normal;
                menuItemXAxisCategory02.Name = MENU_DATETIME_AXIS;
                menuItemXAxisCategory02.Header = Resources.TextXAxisDateTimeContinuousCategory;
                menuItemXAxisCategory02.Click += MenuItemXAxisCategoryd_Click;

                var seperator02 = new BrarerixSeparator();

                m_ContextMenuXAxisCategories.Items.Add(seperator02);
                m_ContextMenuXAxisCategories.Items.Add(menuItemXAxisCategory02);

                // The check happens only when a plot type exists and equals ZEIT_ACHSE.
                if (currentXAxisChartPlottType.HasValue && currentXAxisChartPlottType == EChartXAxisPlotType.ZEIT_ACHSE)
                {
                    menuItemXAxisCategory02.IsChecked = true;
                }
            }

            var menuItemXAxisCategory01 = new BrarerixMenuItem();
            menuItemXAxisCategory01.Name = MENU_CATEGORY_AXIS;
            menuItemXAxisCategory01.FontWeight = FontWeights.Normal;

            menuItemXAxisCategory01.Header = Resources.TextXAxisNumericContinuousCategory;
            menuItemXAxisCategory01.Click += MenuItemXAxisCategoryd_Click;

            var seperator01Categp = new BrarerixSeparator();

            m_ContextMenuXAxisCategories.Items.Add(seperator01Categp);
            m_ContextMenuXAxisCategories.Items.Add(menuItemXAxisCategory01);

            if (currentXAxisChartPlottType.HasValue && currentXAxisChartPlottType == EChartXAxisPlotType.KATEGORIALE_ACHSE)
            {
                menuItemXAxisCategory01.IsChecked = true;
            }

            // Refreshes the check image of each child after all IsChecked values are settled.
            SetRadChildrenItemsCheckedImage(m_ContextMenuXAxisCategories);
        }

        /// <summary>
        /// Sets ViewModel.ShowLegend from the clicked entry's Name, then rechecks the two legend
        /// entries as complements. Only one of them is shown as checked at a time. The chart is not
        /// replotted here.
        /// </summary>
        void ContextMenuItemLegendVisibility_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as BrarerixMenuItem;
            if (menuItem == null)
            {
                return;
            }

            // The choice is written to ViewModel.ShowLegend, but the check marks below are read
            // from BrarerixApp.ShowLegend.
            var menuItemName = menuItem.Name;
            if (menuItemName.Equals(LEGEND_SHOW))
            {
                ViewModel.ShowLegend = true;
            }
            else if (menuItemName.Equals(LEGEND_HIDE))
            {
                ViewModel.ShowLegend = false;
            }

            foreach (var radmenuItemObject in customMenuItemLegends.Items)
            {
                var menuItemloc = radmenuItemObject as BrarerixMenuItem;

                if (menuItemloc != null)
                {
                    if (menuItemloc.Name.Equals(LEGEND_SHOW))
                    {
                        menuItemloc.IsChecked = ViewModel.BrarerixApp.ShowLegend;
                    }
                    else if (menuItemloc.Name.Equals(LEGEND_HIDE))
                    {
                        menuItemloc.IsChecked = !ViewModel.BrarerixApp.ShowLegend;
                    }
                }
            }
            SetRadChildrenItemsCheckedImage(customMenuItemLegends);
        }

        /// <summary>
        /// All five XY Eigenschaften entries share this handler. It starts from ERSTE and
        /// YLeftAxis01 and switches to another axis by the sender's Name. It then opens the
        /// settings dialog modally, and only a true dialog result applies the values, refreshes the
        /// check marks and replots.
        /// </summary>
        void ContextMenuXYEigenschaftenLeftAxis01_Click(object sender, RoutedEventArgs e)
        {
            var verticalAxisHeader = Resources.TextXYEigenschaftenFirstAxis;
            var XYAxisEigenschaften = m_SelectedCharge?.ChartAxisModel;
            EYAxisLocation selectedYAxisPosition = EYAxisLocation.ERSTE;


            // The ?. avoids a dereference before the null check below; when the model is null, the
            // handler returns there.
            YAxis verticalAxis = XYAxisEigenschaften?.YLeftAxis01;

            if (XYAxisEigenschaften == null)
            {
                return;
            }
            // The sender is expected to be one of the XY entries, because Name is read from it
            // without a null check.
            BrarerixMenuItem currentItem = sender as BrarerixMenuItem;


            var name = currentItem.Name;

            if (name.Equals(CONTEXT_MENU_XY_LEFT_02_VERTIAL_AXIS))
            {
                selectedYAxisPosition = EYAxisLocation.ZWEITE;
                verticalAxis = XYAxisEigenschaften.YLeftAxis02;
                verticalAxisHeader = Resources.TextXYEigenschaftenSecondAxis;
            }
            else if (name.Equals(CONTEXT_MENU_XY_LEFT_03_VERTIAL_AXIS))
            {
                selectedYAxisPosition = EYAxisLocation.DRITTE;
                verticalAxis = XYAxisEigenschaften.YLeftAxis03;
                verticalAxisHeader = Resources.TextXYEigenschaftenThirdAxis;
            }
            else if (name.Equals(CONTEXT_MENU_XY_RIGHT_01_VERTIAL_AXIS))
            {
                selectedYAxisPosition = EYAxisLocation.YIERTE;
                verticalAxis = XYAxisEigenschaften.YRightAxis01;
                verticalAxisHeader = Resources.TextXYEigenschaftenFirstRightAxis;
            }
            else if (name.Equals(CONTEXT_MENU_XY_RIGHT_02_VERTIAL_AXIS))
            {
                selectedYAxisPosition = EYAxisLocation.FUENFTE;
                verticalAxis = XYAxisEigenschaften.YRightAxis02;
                verticalAxisHeader = Resources.TextXYEigenschaftenSecondRightAxis;
            }

            // These writes to the charge's model happen before the dialog opens, so they remain in
            // place even if the dialog is cancelled.
            XYAxisEigenschaften.MaxAnzahlXLabel = ViewModel.BrarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel;
            XYAxisEigenschaften.SelectedYAxisPosition = selectedYAxisPosition;
            XYAxisEigenschaften.AppAxisSettings = this.ViewModel.BrarerixApp.AppAxisGlobalSettings;
            // A null title becomes an empty string before the dialog is created.
            XYAxisEigenschaften.MainTitleChartArea = m_SelectedCharge?.ChartAxisModel?.MainTitleChartArea ?? "";

            var currentWindow = Window.GetWindow(currentItem);

            WindowXYSettings chartSettingsWindow = ChartUtilities.CreatteXYAxisSettings(XYAxisEigenschaften, verticalAxis, verticalAxisHeader);

            // The window's Name decides the dialog's owner. A window named EXTERNAL_WINDOWS uses
            // DialogViewsState.OwnerWindowXYAxisSettings, and any other window uses
            // DialogViewsState.MainWindow. Both cases centre the dialog on its owner.
            if (currentWindow.Name.Equals("EXTERNAL_WINDOWS"))
            {
                chartSettingsWindow.Owner = DialogViewsState.OwnerWindowXYAxisSettings;
                chartSettingsWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                chartSettingsWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                chartSettingsWindow.Owner = DialogViewsState.MainWindow;
            }

            // ShowDialog blocks until the dialog closes. A false or null result skips applying the
            // values and replotting.
            bool? result = chartSettingsWindow.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // The dialog's ViewModel holds the values the user edited.
                // OnHandleXYAxisBoundariesValues copies them into the charge, the axis and the app
                // settings.
                YAxisEigenschaften axisEgenschaften = chartSettingsWindow.ViewModel;

                OnHandleXYAxisBoundariesValues(m_SelectedCharge, axisEgenschaften, verticalAxis, selectedYAxisPosition);
                chartSettingsWindow.Close();
                // Rechecks the entry for the axis just edited, since SelectedYAxisPosition was set
                // above.
                UpdateSelectedXYAxisEigenschaften();

                ViewModel.OnPlotingLinesChart.Execute(m_SelectedCharge);
            }
        }

        /// <summary>
        /// Shared by all five zoom entries. First it checks only the sibling whose Name equals the
        /// sender's and unchecks the rest, including entries with an empty Name. Then it maps the
        /// Name to an EChartZoomCategory in AppAxisGlobalSettings; for example, the entry named
        /// X_AXIS_ZOOMEN sets ZOOM_OUT. No replot is requested here.
        /// </summary>
        void ContextMenuZoomReset_Click(object sender, RoutedEventArgs e)
        {
            var zoomMenuItem = sender as BrarerixMenuItem;
            if (zoomMenuItem == null)
            {
                return;
            }
            foreach (var item in customMenuItemsZoom.Items)
            {
                var menuItem = item as BrarerixMenuItem;
                if (menuItem != null)
                {
                    if (!string.IsNullOrEmpty(menuItem.Name))
                    {
                        if (!string.IsNullOrEmpty(zoomMenuItem.Name))
                        {
                            if (menuItem.Name.Equals(zoomMenuItem.Name))
                            {
                                menuItem.IsChecked = true;
                                continue;
                            }
                        }
                    }
                    menuItem.IsChecked = false;
                }
            }
            // A Name matching none of the five constants leaves the zoom category unchanged but
            // still raises horizontalScaleFactor in none of the branches.
            if (zoomMenuItem.Name.Equals(NO_ZOOM))
            {
                horizontalScaleFactor += this.ZOOM_FACTOR;
                if (ViewModel?.BrarerixApp?.AppAxisGlobalSettings != null)
                {
                    ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.NOZOOM;
                }
            }
            else if (zoomMenuItem.Name.Equals(ZOOM_RESET))
            {
                horizontalScaleFactor += this.ZOOM_FACTOR;
                if (ViewModel?.BrarerixApp?.AppAxisGlobalSettings != null)
                {
                    ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.ZOOM_IN;
                }
            }
            else if (zoomMenuItem.Name.Equals(X_AXIS_ZOOMEN))
            {
                this.horizontalScaleFactor += this.ZOOM_FACTOR;
                if (ViewModel?.BrarerixApp?.AppAxisGlobalSettings != null)
                {
                    ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.ZOOM_OUT;
                }
            }
            else if (zoomMenuItem.Name.Equals(Y_AXIS_ZOOMEN))
            {
                this.horizontalScaleFactor += this.ZOOM_FACTOR;
                if (ViewModel?.BrarerixApp?.AppAxisGlobalSettings != null)
                {
                    ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.ZOOM_VERTICAL_IN;
                }
            }
            else if (zoomMenuItem.Name.Equals(XY_AXIS_ZOOMEN))
            {
                this.horizontalScaleFactor += this.ZOOM_FACTOR;
                if (ViewModel?.BrarerixApp?.AppAxisGlobalSettings != null)
                {
                    ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.ZOOM_VERIKAL_IN_OUT;
                }
            }

            // Refreshes all zoom check images once the IsChecked values are final.
            SetRadChildrenItemsCheckedImage(customMenuItemsZoom);
        }

        /// <summary>
        /// Forwards to the view model's clipboard command with no parameter.
        /// </summary>
        void CustomMenuItemCopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.OnCopyImageToClipBoard.Execute(null);
        }

        /// <summary>
        /// The four sibling handlers below follow the same pattern with their own axis. They hand
        /// the location, the parent submenu and the clicked entry to
        /// ContextMenuUtils.SetSelectedContextMenuItems, then refresh the checks in all five axis
        /// submenus. The EventArgs parameter still matches RoutedEventHandler through parameter
        /// contravariance.
        /// </summary>
        void CustomMenuItemLeftVerticalAxis01_Click(object sender, EventArgs e)
        {
            EYAxisLocation yAxisLocation = EYAxisLocation.ERSTE;

            var menuItem = customMenuItemLeftVerticalAxis01;
            var selectedMenuItem = sender as BrarerixMenuItem;

            if (selectedMenuItem == null)
            {
                return;
            }

            ContextMenuUtils.SetSelectedContextMenuItems(ViewModel, m_SelectedCharge, yAxisLocation, menuItem, selectedMenuItem);

            UpDateCheckedMenuItems();
        }

        void CustomMenuItemLeftVerticalAxis02_Click(object sender, EventArgs e)
        {
            EYAxisLocation yAxisLocation = EYAxisLocation.ZWEITE;
            var menuItem = customMenuItemLeftVerticalAxis02;
            var selectedMenuItem = sender as BrarerixMenuItem;

            if (selectedMenuItem == null)
            {
                return;
            }
            ContextMenuUtils.SetSelectedContextMenuItems(ViewModel, m_SelectedCharge, yAxisLocation, menuItem, selectedMenuItem);
            UpDateCheckedMenuItems();
        }

        void CustomMenuItemLeftVerticalAxis03_Click(object sender, EventArgs e)
        {
            EYAxisLocation yAxisLocation = EYAxisLocation.DRITTE;

            var menuItem = customMenuItemLeftVerticalAxis03;
            var selectedMenuItem = sender as BrarerixMenuItem;

            if (selectedMenuItem == null)
            {
                return;
            }
            ContextMenuUtils.SetSelectedContextMenuItems(ViewModel, m_SelectedCharge, yAxisLocation, menuItem, selectedMenuItem);
            UpDateCheckedMenuItems();
        }

        void CustomMenuItemRightVerticalAxis01_Click(object sender, EventArgs e)
        {
            EYAxisLocation yAxisLocation = EYAxisLocation.YIERTE;

            var menuItem = customMenuItemRightVerticalAxis01;
            var selectedMenuItem = sender as BrarerixMenuItem;

            if (selectedMenuItem == null)
            {
                return;
            }
            ContextMenuUtils.SetSelectedContextMenuItems(ViewModel, m_SelectedCharge, yAxisLocation, menuItem, selectedMenuItem);

            UpDateCheckedMenuItems();
        }

        void CustomMenuItemRightVerticalAxis02_Click(object sender, EventArgs e)
        {
            EYAxisLocation yAxisLocation = EYAxisLocation.FUENFTE;

            var menuItem = customMenuItemRightVerticalAxis02;
            var selectedMenuItem = sender as BrarerixMenuItem;

            if (selectedMenuItem == null)
            {
                return;
            }

            ContextMenuUtils.SetSelectedContextMenuItems(ViewModel, m_SelectedCharge, yAxisLocation, menuItem, selectedMenuItem);

            UpDateCheckedMenuItems();
        }

        /// <summary>
        /// Fills the two parallel palette lists with 17 entries, in the same order in both. For
        /// example, PaletteItem_Click with the name "Forest" finds index 4 and selects
        /// m_PalettesObject[4]. It is called once from the constructor; a second call would append
        /// every pair again.
        /// </summary>
        void InitializeAllPaletttes()
        {
            m_Palettes.Add("Arctic");
            m_PalettesObject.Add(ChartPalettes.Arctic);

            m_Palettes.Add("Autumn");
            m_PalettesObject.Add(ChartPalettes.Autumn);

            m_Palettes.Add("Cold");
            m_PalettesObject.Add(ChartPalettes.Cold);

            m_Palettes.Add("Flower");
            m_PalettesObject.Add(ChartPalettes.Flower);

            m_Palettes.Add("Forest");
            m_PalettesObject.Add(ChartPalettes.Forest);

            m_Palettes.Add("Grayscale");
            m_PalettesObject.Add(ChartPalettes.Grayscale);

            m_Palettes.Add("Ground");
            m_PalettesObject.Add(ChartPalettes.Ground);

            m_Palettes.Add("Lilac");
            m_PalettesObject.Add(ChartPalettes.Lilac);

            m_Palettes.Add("Natural");
            m_PalettesObject.Add(ChartPalettes.Natural);

            m_Palettes.Add("Pastel");
            m_PalettesObject.Add(ChartPalettes.Cold);

            m_Palettes.Add("Rainbow");
            m_PalettesObject.Add(ChartPalettes.Rainbow);

            m_Palettes.Add("Spring");
            m_PalettesObject.Add(ChartPalettes.Spring);

            m_Palettes.Add("Summer");
            m_PalettesObject.Add(ChartPalettes.Summer);

            m_Palettes.Add("Warm");
            m_PalettesObject.Add(ChartPalettes.Warm);

            m_Palettes.Add("Windows8");
            m_PalettesObject.Add(ChartPalettes.Windows8);

            m_Palettes.Add("Fluent");
            m_PalettesObject.Add(ChartPalettes.Fluent);

            m_Palettes.Add("Material");
            m_PalettesObject.Add(ChartPalettes.Material);
        }

        /// <summary>
        /// Adds the five zoom entries to customMenuItemsZoom and wires each one to
        /// ContextMenuZoomReset_Click. It then checks the entry whose Name matches the current
        /// ChartZoomCategory. Unlike the click handler, it reads
        /// ViewModel.BrarerixApp.AppAxisGlobalSettings without null checks.
        /// </summary>
        void InitializeChartZoomMenus()
        {
            contextMenuZoomReset.Click += ContextMenuZoomReset_Click;

            contextMenuZoomReset.Header = Resources.TextNoZoom;
            contextMenuZoomReset.Name = NO_ZOOM;
            customMenuItemsZoom.Items.Add(contextMenuZoomReset);

            contextMenuHorizontalZoomIn.Click += ContextMenuZoomReset_Click;
            contextMenuHorizontalZoomIn.Header = Resources.TextResetZoom;
            contextMenuHorizontalZoomIn.Name = ZOOM_RESET;
            customMenuItemsZoom.Items.Add(contextMenuHorizontalZoomIn);

            contextMenuHorizontalZoomOut.Click += ContextMenuZoomReset_Click;
            contextMenuHorizontalZoomOut.Header = Resources.TextZoomXAxis;
            contextMenuHorizontalZoomOut.Name = X_AXIS_ZOOMEN;
            customMenuItemsZoom.Items.Add(contextMenuHorizontalZoomOut);

            contextMenuVerticalZoomIn.Click += ContextMenuZoomReset_Click;
            contextMenuVerticalZoomIn.Header = Resources.TextZoomYAxis;
            contextMenuVerticalZoomIn.Name = Y_AXIS_ZOOMEN;
            customMenuItemsZoom.Items.Add(contextMenuVerticalZoomIn);

            contextMenuVerticalZoomOut.Click += ContextMenuZoomReset_Click;
            contextMenuVerticalZoomOut.Header = Resources.TextZoomBothXYAxis;
            contextMenuVerticalZoomOut.Name = XY_AXIS_ZOOMEN;
            customMenuItemsZoom.Items.Add(contextMenuVerticalZoomOut);

            EChartZoomCategory currentZoomStatus = ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory;
            foreach (var item in customMenuItemsZoom.Items)
            {
                var menuItem = item as BrarerixMenuItem;
                if (menuItem != null)
                {
                    menuItem.IsChecked = false;
                    // Each entry is unchecked first and checked only when both its Name and the
                    // current category match, so at most one entry ends up checked.
                    if (menuItem.Name.Equals(NO_ZOOM) && currentZoomStatus == EChartZoomCategory.NOZOOM)
                    {
                        menuItem.IsChecked = true;
                    }
                    else if (menuItem.Name.Equals(ZOOM_RESET) && currentZoomStatus == EChartZoomCategory.ZOOM_IN)
                    {
                        menuItem.IsChecked = true;
                    }
                    else if (menuItem.Name.Equals(X_AXIS_ZOOMEN) && currentZoomStatus == EChartZoomCategory.ZOOM_OUT)
                    {
                        menuItem.IsChecked = true;
                    }
                    else if (menuItem.Name.Equals(Y_AXIS_ZOOMEN) && currentZoomStatus == EChartZoomCategory.ZOOM_VERTICAL_IN)
                    {
                        menuItem.IsChecked = true;
                    }
                    else if (menuItem.Name.Equals(XY_AXIS_ZOOMEN) && currentZoomStatus == EChartZoomCategory.ZOOM_VERIKAL_IN_OUT)
                    {
                        menuItem.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the series-type submenu with three entries: standard, fast and step line,
        /// separated by separators. Their initial checks come from CurrentProject.SeriesType
        /// through OnInitializedRadMenuItemChecked.
        /// </summary>
        void InitializeContextMenuLineSeriesCategories()
        {
            customMenuItem05.Items.Clear();

            var seperator = new BrarerixSeparator();

            m_MainContextMenu.Items.Add(seperator);
            customMenuItem05.Header = Resources.TextSeriesTypes;
            customMenuItem05.Name = CONTEXT_MENU_SERIES_TYPE;

            BrarerixMenuItem menuItemContextSreiesSelectedLines = new BrarerixMenuItem();
            menuItemContextSreiesSelectedLines.Header = Resources.TextLineSeriesContextHeader;

            menuItemContextSreiesSelectedLines.Name = LINES_SERIES;
            menuItemContextSreiesSelectedLines.Click += SubContextMenuLineSeriesSelected_Click;
            customMenuItem05.Items.Add(menuItemContextSreiesSelectedLines);

            BrarerixMenuItem menuItemContextFastLineSeriesSelected = new BrarerixMenuItem();
            menuItemContextFastLineSeriesSelected.Name = FASTLINE_SERIES;
            menuItemContextFastLineSeriesSelected.Header = Resources.TextFastLineSeries;
            menuItemContextFastLineSeriesSelected.Click += SubContextMenuLineSeriesSelected_Click;

            seperator = new BrarerixSeparator();
            customMenuItem05.Items.Add(seperator);

            customMenuItem05.Items.Add(menuItemContextFastLineSeriesSelected);

            BrarerixMenuItem menuItemContextSteplineSeriesSelected = new BrarerixMenuItem();
            menuItemContextSteplineSeriesSelected.Name = STEPLINE_SERIES;
            menuItemContextSteplineSeriesSelected.Header = Resources.TextStepLineSeries;
            menuItemContextSteplineSeriesSelected.Click += SubContextMenuLineSeriesSelected_Click;

            seperator = new BrarerixSeparator();
            customMenuItem05.Items.Add(seperator);

            customMenuItem05.Items.Add(menuItemContextSteplineSeriesSelected);



            seperator = new BrarerixSeparator();
            customMenuItem05.Items.Add(seperator);


            m_MainContextMenu.Items.Add(customMenuItem05);


            // Separators fail the as cast and are skipped, so only the three entries get a check
            // state and an image.
            foreach (var item in customMenuItem05.Items)
            {
                var menuItem = item as BrarerixMenuItem;
                if (menuItem != null)
                {
                    OnInitializedRadMenuItemChecked(menuItem);
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItem);
                }
            }
        }

        /// <summary>
        /// Offers marker sizes 0 and 2 through 10. Size 0 is built before the loop, so size 1 is
        /// not offered. Each Tag holds the size as an int. For example, a MarkerSize of 5 checks
        /// entry "5".
        /// </summary>
        void InitializeContextMenuMarkerSize()
        {
            customMenuItemMarker.Items.Clear();

            System.Windows.Controls.Separator seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);
            customMenuItemMarker.Header = Resources.TextMarkerSizes;
            customMenuItemMarker.Name = CONTEXT_MENU_MARKER_SIZES;
            m_MainContextMenu.Items.Add(customMenuItemMarker);

            BrarerixMenuItem menuItemMarker = new BrarerixMenuItem();

            // Entry 0 is built outside the loop, so its check state is first set by
            // RefreshSelectedItem at the end of this method.
            int markerSizeNumber = 0;
            menuItemMarker.Header = markerSizeNumber.ToString();
            menuItemMarker.Name = "marker_" + markerSizeNumber.ToString();
            menuItemMarker.Tag = markerSizeNumber;
            menuItemMarker.Click -= SubContextMarkerSize_Click;
            menuItemMarker.Click += SubContextMarkerSize_Click;
            customMenuItemMarker.Items.Add(menuItemMarker);

            seperator = new BrarerixSeparator();
            customMenuItemMarker.Items.Add(seperator);

            for (int i = 2; i < 11; i++)
            {
                menuItemMarker = new BrarerixMenuItem();
                markerSizeNumber = i;

                menuItemMarker.Header = markerSizeNumber.ToString();
                menuItemMarker.Name = "marker_" + markerSizeNumber.ToString();
                menuItemMarker.Tag = markerSizeNumber;
                menuItemMarker.Click -= SubContextMarkerSize_Click;
                menuItemMarker.Click += SubContextMarkerSize_Click;
                customMenuItemMarker.Items.Add(menuItemMarker);
                menuItemMarker.IsChecked = false;
                if (m_SelectedCharge?.ChartAxisModel != null)
                {
                    if (markerSizeNumber == m_SelectedCharge.ChartAxisModel.MarkerSize)
                    {
                        menuItemMarker.IsChecked = true;
                    }
                }

                seperator = new BrarerixSeparator();

                customMenuItemMarker.Items.Add(seperator);
                ContextMenuUtils.SetMenuItemCheckedImage(menuItemMarker);
            }

            // Sets the check state of every marker entry, entry 0 included, from the charge's
            // current MarkerSize.
            RefreshSelectedItem();
        }

        /// <summary>
        /// Builds the show and hide legend entries with complementary checks taken from
        /// BrarerixApp.ShowLegend.
        /// </summary>
        void InitializeLegendContextMenu()
        {
            customMenuItemLegends.Items.Clear();
            var seperator = new BrarerixSeparator();

            m_MainContextMenu.Items.Add(seperator);
            customMenuItemLegends.Header = Resources.TextShowHideLegends;
            customMenuItemLegends.Name = CONTEXT_MENU_LEGEND_VISIBILITY;
            m_MainContextMenu.Items.Add(customMenuItemLegends);

            BrarerixMenuItem menuItemShowLegend = new BrarerixMenuItem();
            menuItemShowLegend.Header = Resources.TextShowLegend;
            menuItemShowLegend.Name = LEGEND_SHOW;

            menuItemShowLegend.IsChecked = ViewModel.BrarerixApp.ShowLegend;
            menuItemShowLegend.Click -= this.ContextMenuItemLegendVisibility_Click;
            menuItemShowLegend.Click += this.ContextMenuItemLegendVisibility_Click;

            customMenuItemLegends.Items.Add(menuItemShowLegend);

            var menuItemHideLegend = new BrarerixMenuItem();
            menuItemHideLegend.Header = Resources.TextHideLegend;
            menuItemHideLegend.Name = LEGEND_HIDE;
            menuItemHideLegend.Click -= this.ContextMenuItemLegendVisibility_Click;
            menuItemHideLegend.Click += this.ContextMenuItemLegendVisibility_Click;
            menuItemHideLegend.IsChecked = !ViewModel.BrarerixApp.ShowLegend;
            customMenuItemLegends.Items.Add(menuItemHideLegend);

            SetRadChildrenItemsCheckedImage(customMenuItemLegends);
        }

        /// <summary>
        /// Gives each XY entry its CONTEXT_MENU_XY_* Name and the shared click handler. Removing
        /// the handler before adding it keeps a single subscription if this method runs more than
        /// once.
        /// </summary>
        void InitializeXYAxisEigenschaften()
        {
            contextMenuXYEigenschaftenLeftAxis01.Name = CONTEXT_MENU_XY_LEFT_01_VERTIAL_AXIS;
            contextMenuXYEigenschaftenLeftAxis01.Click -= this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenLeftAxis01.Click += this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenLeftAxis02.Name = CONTEXT_MENU_XY_LEFT_02_VERTIAL_AXIS;
            contextMenuXYEigenschaftenLeftAxis02.Click -= this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenLeftAxis02.Click += this.ContextMenuXYEigenschaftenLeftAxis01_Click;

            contextMenuXYEigenschaftenLeftAxis03.Name = CONTEXT_MENU_XY_LEFT_03_VERTIAL_AXIS;
            contextMenuXYEigenschaftenLeftAxis03.Click -= this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenLeftAxis03.Click += this.ContextMenuXYEigenschaftenLeftAxis01_Click;

            contextMenuXYEigenschaftenRightAxis01.Name = CONTEXT_MENU_XY_RIGHT_01_VERTIAL_AXIS;
            contextMenuXYEigenschaftenRightAxis01.Click -= this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenRightAxis01.Click += this.ContextMenuXYEigenschaftenLeftAxis01_Click;

            contextMenuXYEigenschaftenRightAxis02.Name = CONTEXT_MENU_XY_RIGHT_02_VERTIAL_AXIS;
            contextMenuXYEigenschaftenRightAxis02.Click -= this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            contextMenuXYEigenschaftenRightAxis02.Click += this.ContextMenuXYEigenschaftenLeftAxis01_Click;
            ContextMenuUtils.SetMenuItemCheckedImage(menuItemMainXYEigenschaften);
        }

        /// <summary>
        /// Clears the zoom submenu, adds it to the root, fills it through InitializeChartZoomMenus
        /// and refreshes the check images.
        /// </summary>
        void InitializeZoomResetContextMenu()
        {
            customMenuItemsZoom.Items.Clear();

            var seperator = new BrarerixSeparator();
            m_MainContextMenu.Items.Add(seperator);
            customMenuItemsZoom.Header = Resources.TextShowZoomMainTitle;
            customMenuItemsZoom.Name = CONTEXT_MENU_ZOOM_VISIBILITY;
            m_MainContextMenu.Items.Add(customMenuItemsZoom);

            InitializeChartZoomMenus();

            SetRadChildrenItemsCheckedImage(customMenuItemsZoom);
        }

        /// <summary>
        /// Reference containment in the parent's Items. The XY adders use it to add each reused
        /// entry once.
        /// </summary>
        bool IsRadMenuItemContains(BrarerixMenuItem customMenuItemParent, BrarerixMenuItem contextChild)
        {
            return customMenuItemParent.Items.Contains(contextChild);
        }

        /// <summary>
        /// Makes the clicked width the only checked entry by comparing the int Tags. It writes that
        /// width to the charge's ChartAxisModel and to MainViewModel.CurrentProject through
        /// SetSeriesLinesWith, then replots. For example, clicking "4" checks entry 4 and sets
        /// SeriesLineWidth to 4.
        /// </summary>
        void menucontextChangeLineWidth_Click(object sender, RoutedEventArgs e)
        {
            var menuCaller = sender as BrarerixMenuItem;
            if (menuCaller == null)
            {
                return;
            }

            foreach (var item in contextMenuLinienBreite.Items)
            {
                var menuItem = item as BrarerixMenuItem;
                if (menuItem != null && menuCaller.Tag != null && menuItem.Tag != null)
                {
                    // Unboxing needs Tag to hold an int, as the builder stores it. Any other Tag
                    // type would throw InvalidCastException.
                    var selectedValue = (int)menuItem.Tag;
                    var currentValue = (int)menuCaller.Tag;
                    if (selectedValue == currentValue)
                    {
                        menuItem.IsChecked = true;
                        m_SelectedCharge.ChartAxisModel.SeriesLineWidth = currentValue;
                        ViewModel.MainViewModel.CurrentProject.SetSeriesLinesWith(currentValue);
                    }
                    else
                    {
                        menuItem.IsChecked = false;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItem);
                }
            }

            ViewModel.OnPlotingLinesChart.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Forwards to the view model's image export command with no parameter.
        /// </summary>
        void MenuItemDiagramExport_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.OnImageExportLoaded.Execute(null);
        }

        /// <summary>
        /// Resolves the report service when clicked and removes the default snapshot images.
        /// </summary>
        void MenuItemRemoveDefaultReportImages_Click(object sender, RoutedEventArgs e)
        {
            DialogIoc.Instance.Resolve<IAppReportService>().RemoveDefaultSnapShotReportImages();
        }

        /// <summary>
        /// Sets IsVisible on every series of the charge, including series that no menu lists, then
        /// replots. The check marks in the hide/show submenu are not changed here.
        /// </summary>
        void menuItemShowAllBatches_Click(object sender, RoutedEventArgs e)
        {
            var messReihen = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            if (messReihen == null)
            {
                return;
            }

            foreach (var itemMessReihe in messReihen)
            {
                itemMessReihe.IsVisible = true;
            }

            ViewModel?.OnPlotingLinesChart?.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Checks only the X-axis entry whose Name equals the sender's. It sets the project's
        /// XAxisLineChartPlotType from that Name and replots. A Name matching neither constant
        /// leaves the plot type as it was but still replots.
        /// </summary>
        void MenuItemXAxisCategoryd_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as BrarerixMenuItem;
            if (menuItem == null)
            {
                return;
            }
            foreach (var item in m_ContextMenuXAxisCategories.Items)
            {
                var menuItemBase = item as BrarerixMenuItem;
                if (menuItemBase != null)
                {
                    if (menuItemBase.Name.Equals(menuItem.Name))
                    {
                        menuItemBase.IsChecked = true;
                    }
                    else
                    {
                        menuItemBase.IsChecked = false;
                    }
                }
            }
            SetRadChildrenItemsCheckedImage(m_ContextMenuXAxisCategories);

            // Writes to BrarerixApp.CurrentProject without null checks, so a project must be
            // loaded.
            if (menuItem.Name.Equals(MENU_DATETIME_AXIS))
            {
                this.ViewModel.BrarerixApp.CurrentProject.XAxisLineChartPlotType = EChartXAxisPlotType.ZEIT_ACHSE;
            }
            else if (menuItem.Name.Equals(MENU_CATEGORY_AXIS))
            {
                this.ViewModel.BrarerixApp.CurrentProject.XAxisLineChartPlotType = EChartXAxisPlotType.KATEGORIALE_ACHSE;
            }
            ViewModel?.OnPlotingLinesChart?.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Resolves the report service and adds a snapshot to the report with the arguments shown.
        /// </summary>
        void MenuReportImage_Click(object sender, RoutedEventArgs e)
        {
            DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, true, true);
        }

        /// <summary>
        /// Applies the stretch alignments to each top-level child of the given menu; submenu
        /// children are not visited.
        /// </summary>
        void OnExecuteFormatMenuItems(ContextMenu contextMenu)
        {
            foreach (var menuItem in contextMenu.Items)
            {
                SetMenuItemAlignments(menuItem as BrarerixMenuItem);
            }
        }

        /// <summary>
        /// Applies the dialog result. Legend, label-count and decimal settings are copied into the
        /// app's AppAxisGlobalSettings. X bounds are taken only for a manual X scale with min below
        /// max. The Y auto-scale flag goes to both the charge model and the axis. Then come grid
        /// lines, title and label, strip lines, line width and series type.
        /// </summary>
        void OnHandleXYAxisBoundariesValues(ABrarerixCharge selectedCharge, YAxisEigenschaften modelChart, YAxis verticalAxis, EYAxisLocation yAxisLocation)
        {
            ViewModel.BrarerixApp.AppAxisGlobalSettings.LegendOrientation = modelChart.AppAxisSettings.LegendOrientation;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel = modelChart.MaxAnzahlXLabel;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally = modelChart.IsLegendPositionHorizontally;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen = modelChart.AppAxisSettings.HumidityNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen = modelChart.AppAxisSettings.TemperaturNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen = modelChart.AppAxisSettings.PressureNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen = modelChart.AppAxisSettings.WasserAktivitätNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen = modelChart.AppAxisSettings.AirVelocityNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.AbsoluteHumiditykommaStellen = modelChart.AppAxisSettings.AbsoluteHumiditykommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.EnthalpiekommaStellen = modelChart.AppAxisSettings.EnthalpiekommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.DigitNachkommaStellen = modelChart.AppAxisSettings.DigitNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen = modelChart.AppAxisSettings.AndereGroessenNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen = modelChart.AppAxisSettings.VolumenStromNachkommaStellen;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.IsDisplayAxisLocation = modelChart.AppAxisSettings.IsDisplayAxisLocation;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally = modelChart.AppAxisSettings.IsLegendPositionHorizontally;

            bool isXAxisAutoScale = modelChart.IsXAxisAutoScale;
            selectedCharge.ChartAxisModel.IsXAxisAutoScale = isXAxisAutoScale;

            if (!isXAxisAutoScale)
            {
                // Both X bounds must be present and ordered. For example, a minimum of 10:00 and a
                // maximum of 09:00 keeps the previous bounds.
                if (modelChart.XminDateTime != null && modelChart.XmaxDateTime != null && modelChart.XminDateTime.Value < modelChart.XmaxDateTime)
                {
                    selectedCharge.ChartAxisModel.XminDateTime = modelChart.XminDateTime;
                    selectedCharge.ChartAxisModel.XmaxDateTime = modelChart.XmaxDateTime;
                }
            }
            bool isYAxisAutoScale = modelChart.YLeftAxis.IsYAxisAutoScale;
            selectedCharge.ChartAxisModel.IsYAxisAutoScale = modelChart.YLeftAxis.IsYAxisAutoScale;
            verticalAxis.IsYAxisAutoScale = isYAxisAutoScale;

            if (!isYAxisAutoScale)
            {
                // Manual Y bounds apply only when Ymin is strictly less than Ymax. For example,
                // Ymin 10 and Ymax 5, or equal values, keep the axis's previous bounds.
                if (modelChart.YLeftAxis.Ymin < modelChart.YLeftAxis.Ymax)
                {
                    verticalAxis.Ymin = modelChart.YLeftAxis.Ymin;
                    verticalAxis.Ymax = modelChart.YLeftAxis.Ymax;
                }
            }
            else
            {
                // With auto-scale on, the bounds are set to negative and positive infinity instead
                // of finite values.
                verticalAxis.Ymin = double.NegativeInfinity;
                verticalAxis.Ymax = double.PositiveInfinity;
            }

            verticalAxis.IsEnableXYPropertiesChanged = true;

            ViewModel.BrarerixApp.AppAxisGlobalSettings.IsGridLinesVisible = modelChart.IsGridLinesVisible;
            selectedCharge.ChartAxisModel.IsGridLinesVisible = modelChart.IsGridLinesVisible;
            OnSetChartTitleAndLabel(selectedCharge, modelChart, yAxisLocation);

            UpdateStripLinesValues(modelChart, verticalAxis);

            // Copies the axis label back into the dialog model only when it is non-empty.
            if (!string.IsNullOrEmpty(verticalAxis.YLabel))
            {
                modelChart.YLeftAxis.YLabel = verticalAxis.YLabel;
            }

            // The dialog's line width is applied to the whole current project.
            ViewModel.BrarerixApp.CurrentProject.SetSeriesLinesWith(modelChart.SeriesLineWidth);

            ChartLineCategory currentSeriesType = modelChart.CurrentSeriesType;

            // The series type changes only when the dialog supplied one.
            if (currentSeriesType != null)
            {
                this.ViewModel.BrarerixApp.CurrentProject.SetLineChartCategory(currentSeriesType.LineType);
            }
        }

        /// <summary>
        /// Checks the entry only when its Name matches the project's current SeriesType, and
        /// unchecks it otherwise. For example, a SeriesType of STEP_LINE checks only the entry
        /// named STEPLINE_SERIES. Without a current project, IsChecked is left untouched.
        /// </summary>
        void OnInitializedRadMenuItemChecked(BrarerixMenuItem menuItem)
        {
            if (this.ViewModel?.MainViewModel?.CurrentProject == null)
            {
                return;
            }

            if (this.ViewModel.MainViewModel.CurrentProject.SeriesType == EChartSeriesType.STANDARD_LINE && menuItem.Name.Equals(LINES_SERIES))
            {
                menuItem.IsChecked = true;
                return;
            }
            else if (ViewModel.MainViewModel.CurrentProject.SeriesType == EChartSeriesType.FAST_LINE && menuItem.Name.Equals(FASTLINE_SERIES))
            {
                menuItem.IsChecked = true;
                return;
            }
            else if (ViewModel.MainViewModel.CurrentProject.SeriesType == EChartSeriesType.STEP_LINE && menuItem.Name.Equals(STEPLINE_SERIES))
            {
                menuItem.IsChecked = true;
                return;
            }
            else if (ViewModel.MainViewModel.CurrentProject.SeriesType == EChartSeriesType.AREA_SERIES && menuItem.Name.Equals(AREA_SERIES))
            {
                menuItem.IsChecked = true;
                return;
            }
            else
            {
                menuItem.IsChecked = false;
                return;
            }
        }

        /// <summary>
        /// Selects the first palette whose name equals the clicked Tag by linear search in
        /// m_Palettes, then refreshes the palette checks. A non-string Tag or an unknown name
        /// leaves the palette unchanged. Any exception is logged through LogBook and not rethrown.
        /// </summary>
        void PaletteItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BrarerixMenuItem menuItem = sender as BrarerixMenuItem;
                if (menuItem?.Tag is string)
                {
                    string selectedColorPaletteName = (string)menuItem.Tag;
                    for (int i = 0; i < m_Palettes.Count; i++)
                    {
                        if (m_Palettes[i].Equals(selectedColorPaletteName))
                        {
                            ViewModel.CurrentSelectedChartPalette = m_PalettesObject[i];
                            break;
                        }
                    }
                }
                SetSelectedChartViewColorPalette();
            }
            catch (Exception plEx)
            {
                LogBook.LogEntry("palete_item(501XAX)", plEx, "");
            }
        }

        /// <summary>
        /// Checks the marker entry whose int Tag equals the charge's MarkerSize and unchecks the
        /// others. Separators fail the as cast and are skipped, but every BrarerixMenuItem child
        /// must carry an int Tag for the cast.
        /// </summary>
        void RefreshSelectedItem()
        {
            foreach (var item in customMenuItemMarker.Items)
            {
                var menuItem = item as BrarerixMenuItem;

                if (menuItem != null)
                {
                    var value = (int)menuItem.Tag;
                    menuItem.IsChecked = false;
                    if (m_SelectedCharge?.ChartAxisModel != null)
                    {
                        if (value == m_SelectedCharge.ChartAxisModel.MarkerSize)
                        {
                            menuItem.IsChecked = true;
                        }
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItem);
                }
            }
        }

        /// <summary>
        /// Refreshes the check image of each child. Children that are not BrarerixMenuItem are
        /// passed on as null.
        /// </summary>
        void SetRadChildrenItemsCheckedImage(BrarerixMenuItem menuItem)
        {
            foreach (var output in menuItem.Items)
            {
                ContextMenuUtils.SetMenuItemCheckedImage(output as BrarerixMenuItem);
            }
        }

        /// <summary>
        /// Checks the palette entry whose string Tag equals the selected palette's Name and
        /// unchecks the rest. Entries without a string Tag are skipped.
        /// </summary>
        void SetSelectedChartViewColorPalette()
        {
            if (menuItemPalette == null)
            {
                return;
            }
            foreach (var item in menuItemPalette.Items)
            {
                var menuItemSubColor = item as BrarerixMenuItem;

                if (menuItemSubColor?.Tag is string)
                {
                    if (((string)menuItemSubColor.Tag).Equals(ViewModel.CurrentSelectedChartPalette.Name))
                    {
                        menuItemSubColor.IsChecked = true;
                    }
                    else
                    {
                        menuItemSubColor.IsChecked = false;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItemSubColor);
                }
            }
        }

        /// <summary>
        /// Reads the size from the clicked entry's int Tag. A project on FAST_LINE is switched to
        /// STANDARD_LINE first. The handler then sets marker sizes on the chart's IBrarerixSeries,
        /// updates the size on the view model and on the charge, rechecks the entries and replots.
        /// </summary>
        void SubContextMarkerSize_Click(object sender, RoutedEventArgs e)
        {
            BrarerixMenuItem submenu = sender as BrarerixMenuItem;

            if (submenu == null)
            {
                return;
            }

            if (submenu.Tag == null)
            {
                return;
            }

            // The cast needs an int in Tag, which both the builder and the loop provide.
            var selectedMarkerSize = (int)submenu.Tag;

            if (this.ViewModel.BrarerixApp.CurrentProject.SeriesType == EChartSeriesType.FAST_LINE)
            {
                ViewModel.BrarerixApp.CurrentProject.SetLineChartCategory(EChartSeriesType.STANDARD_LINE);
            }

            // Only series that implement IBrarerixSeries get the marker size. They are treated as
            // CategoricalStrokedSeries, and any other type in the chart is left alone.
            foreach (var item in ViewModel.ChartView.cartesianChart.Series)
            {
                if (item is IBrarerixSeries)
                {
                    ChartUtilities.SetSeriesMarkerSize(m_SelectedCharge, item as CategoricalStrokedSeries);
                }
            }

            ViewModel.UpdateSelectedChargeMarkerSize(selectedMarkerSize);
            m_SelectedCharge.UpdateSelectedChargeMarkerSize(selectedMarkerSize);
            RefreshSelectedItem();

            ViewModel?.OnPlotingLinesChart?.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Finds the sibling whose Name matches the clicked Name and sets that series type on
        /// MainViewModel.CurrentProject through SetLineChartCategory. It checks that entry,
        /// unchecks the others, and then replots.
        /// </summary>
        void SubContextMenuLineSeriesSelected_Click(object sender, RoutedEventArgs e)
        {
            BrarerixMenuItem submenu = sender as BrarerixMenuItem;
            if (submenu == null)
            {
                return;
            }
            var clickedOption = submenu.Name;

            foreach (var item in customMenuItem05.Items)
            {
                var parentMenu = item as BrarerixMenuItem;
                if (parentMenu != null)
                {
                    if (parentMenu.Name.Equals(LINES_SERIES) && clickedOption.Equals(LINES_SERIES))
                    {
                        ViewModel.MainViewModel.CurrentProject.SetLineChartCategory(EChartSeriesType.STANDARD_LINE);
                        parentMenu.IsChecked = true;
                    }
                    else if (parentMenu.Name.Equals(FASTLINE_SERIES) && clickedOption.Equals(FASTLINE_SERIES))
                    {
                        ViewModel.MainViewModel.CurrentProject.SetLineChartCategory(EChartSeriesType.FAST_LINE);
                        parentMenu.IsChecked = true;
                    }
                    else if (parentMenu.Name.Equals(STEPLINE_SERIES) && clickedOption.Equals(STEPLINE_SERIES))
                    {
                        ViewModel.MainViewModel.CurrentProject.SetLineChartCategory(EChartSeriesType.STEP_LINE);
                        parentMenu.IsChecked = true;
                    }
                    else if (parentMenu.Name.Equals(AREA_SERIES) && clickedOption.Equals(AREA_SERIES))
                    {
                        ViewModel.MainViewModel.CurrentProject.SetLineChartCategory(EChartSeriesType.AREA_SERIES);
                        parentMenu.IsChecked = true;
                    }
                    else
                    {
                        parentMenu.IsChecked = false;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(parentMenu);
                }
            }
            ViewModel.OnPlotingLinesChart.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Toggles the clicked series' entry and copies the new state to its IsVisible. The same
        /// state is then written to every series of the charge that shares its sensor material,
        /// including series the submenu does not list. For example, two series with the same
        /// material are hidden together.
        /// </summary>
        void SubMenuDisplayData_Click(object sender, RoutedEventArgs e)
        {
            MenuItem submenu01 = sender as MenuItem;
            if (submenu01 == null)
            {
                return;
            }
            if (m_SelectedCharge?.ChargeFileCsvData == null)
            {
                return;
            }
            foreach (var item in customMenuItemDatenAusblenden.Items)
            {
                var menuItem = item as BrarerixMenuItem;
                if (menuItem != null && submenu01.Tag != null && menuItem.Tag != null)
                {
                    var inputData = menuItem.Tag as ABrarerixMessReihe;
                    var outputData = submenu01.Tag as ABrarerixMessReihe;

                    if (inputData.Equals(outputData))
                    {
                        // The handler flips IsChecked itself and uses the result as the new
                        // visibility.
                        menuItem.IsChecked = !menuItem.IsChecked;
                        inputData.IsVisible = menuItem.IsChecked;

                        outputData.IsVisible = menuItem.IsChecked;

                        var seriesList = m_SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

                        foreach (var iter in seriesList)
                        {
                            if (iter.Sensor.Material.Equals(inputData.Sensor.Material))
                            {
                                iter.IsVisible = menuItem.IsChecked;
                            }
                        }
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(menuItem);
                }
            }

            ViewModel?.OnPlotingLinesChart?.Execute(m_SelectedCharge);
            ViewModel?.OnPlotingLinesChart?.Execute(m_SelectedCharge);
        }

        /// <summary>
        /// Recomputes the check marks in all five axis submenus for their respective locations.
        /// Moving a series can change the checks in a submenu other than the one that was clicked.
        /// </summary>
        void UpDateCheckedMenuItems()
        {
            ContextMenuUtils.UpdateCheckedItems(customMenuItemLeftVerticalAxis01, EYAxisLocation.ERSTE);
            ContextMenuUtils.UpdateCheckedItems(customMenuItemLeftVerticalAxis02, EYAxisLocation.ZWEITE);
            ContextMenuUtils.UpdateCheckedItems(customMenuItemLeftVerticalAxis03, EYAxisLocation.DRITTE);
            ContextMenuUtils.UpdateCheckedItems(customMenuItemRightVerticalAxis01, EYAxisLocation.YIERTE);
            ContextMenuUtils.UpdateCheckedItems(customMenuItemRightVerticalAxis02, EYAxisLocation.FUENFTE);
        }

        /// <summary>
        /// Assigns the axis's StripLines object to the charge's CurrentStripLine only when the
        /// dialog's lower value is strictly below the higher one. For example, 20 and 40 assign it,
        /// while 40 and 20, or equal values, leave CurrentStripLine unchanged. A null model or null
        /// StripLines returns early.
        /// </summary>
        void UpdateStripLinesValues(YAxisEigenschaften modelChart, YAxis verticalAxis)
        {
            if (modelChart == null || modelChart.StripLines == null)
            {
                return;
            }

            var min = modelChart.StripLines.LowerValue;
            var max = modelChart.StripLines.HigherValue;

            if (min < max)
            {
                m_SelectedCharge.CurrentStripLine = verticalAxis.StripLines;
            }
        }
    }
}
