/*
 * Builds WPF report grids that show measured values as heat-map coloured cells, with a label row
 * on top and a label column on the left. GenerateProjectGridWithBorderBars lays out one material
 * across every charge of a project report. GenerateChargeGridWithBorderBars lays out the selected
 * measurement sets of one charge. GetHistorySingleBorderView fills a single cell of a
 * GridCustomView. Each builder first sizes the grid with AddImageDefaultColumnsAndRow, then fills
 * row 0 and column 0 with labels, then places data cells at grid index report index + 1. Cell
 * colours come from ColorHeatMap, scaled between the report's CurrentValuesBoundary minimum and
 * maximum.
 */
using DraveLio.AutoGrid;
using DraveLio.Core.Resources;
using DraveLio.Core.Resources.Library;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.Utilities.ChartsModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.Reports.Models;
using DraveLio.Reports.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraveLio.Reports.Converters
{
    /// <summary>
    /// Stateless helper class: every member except GenerateMainGrid is static, and the builders
    /// write only to AppDataContext.BrarerixApp.GridReportViewMode and to the controls they create
    /// or receive.
    /// </summary>
    public class ReportBorderGridUtils
    { 
        public const string LEFT_CHANNEL_SHORTCUT = "(L)";
        public const string RIGHT_CHANNEL_SHORTCUT = "(R)";

        /// <summary>
        /// Sets the global view mode to BorderViewMode before building, so the mode changes even
        /// when the helper returns an empty Grid because projectReport or reportCharge is null.
        /// </summary>
        public static System.Windows.Controls.Grid GenerateChargeGridWithBorderBars(IProjectReport projectReport, IReportCharge reportCharge)
        {
            AppDataContext.BrarerixApp.GridReportViewMode = DraveLio.Interfaces.V1.Model.EReportViewMode.BorderViewMode;
            return GeneraGridWithBorderHelperFcn(projectReport, reportCharge);
        }

        /// <summary>
        /// Sets BorderViewMode and delegates to the project builder, which returns an empty Grid
        /// for a null report after the mode has already been set.
        /// </summary>
        public static System.Windows.Controls.Grid GenerateProjectGridWithBorderBars(BrarerixAppAxisSettings axisSetting, IProjectReport projectReport)
        {
            AppDataContext.BrarerixApp.GridReportViewMode = DraveLio.Interfaces.V1.Model.EReportViewMode.BorderViewMode;
            return GenerateProjectGridWithBorderBarsHelperFcn(axisSetting, projectReport);
        }

        /// <summary>
        /// Builds a (RowsCount + 1) x (ColumnsCount + 1) grid whose extra first row and column hold
        /// labels. For example, 3 report rows and 4 report columns give a 4 x 5 grid whose data
        /// cells sit at grid rows 1..3 and columns 1..4 and are read from report indices 0..2 and
        /// 0..3. Each cell stacks one item per matching measurement set of every charge.
        /// </summary>
        private static System.Windows.Controls.Grid GenerateProjectGridWithBorderBarsHelperFcn(BrarerixAppAxisSettings axisSetting, IProjectReport projectReport)
        {
            var brarerixApplication = AppDataContext.BrarerixApp;
            if (projectReport is null)
            {
                return new System.Windows.Controls.Grid();
            }

            // Must run before RowsCount and ColumnsCount are read below, so the grid is sized from
            // the values that call leaves.
            projectReport.InitiaizeRowColumnSize();

            int rowsCount = projectReport.RowsCount + 1;
            int columnsCount = projectReport.ColumnsCount + 1;
            var mainGrid = new System.Windows.Controls.Grid()
            {
                ShowGridLines = true // Enable grid lines to visualize the boundaries
            };
            // Row and column definitions are created first; the label cells and data cells added
            // afterwards refer to them through Grid.SetRow and Grid.SetColumn.
            AddImageDefaultColumnsAndRow(rowsCount, columnsCount, mainGrid);
            System.Windows.Media.Brush gridBorderSolidColorBrush = null;
            AddGridDescriptionsToProject(projectReport, rowsCount, columnsCount, mainGrid);
            var listMessdaten = new List<float>();
            for (int rowCounter = 1; rowCounter < rowsCount; rowCounter++)
            {
                for (int colCount = 1; colCount < columnsCount; colCount++)
                {
                    var childBrarerixStackPanel = new DraveLio.AutoGrid.AutoGrid();
                    childBrarerixStackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    childBrarerixStackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    childBrarerixStackPanel.Margin = new System.Windows.Thickness(0.5);
                    childBrarerixStackPanel.ChildVerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    childBrarerixStackPanel.ChildHorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    childBrarerixStackPanel.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

                    // Reset to White for each cell. A placeholder item for a charge without
                    // matching data takes this brush, so it stays white unless an earlier charge
                    // in the same cell has already set a heat-map colour.
                    gridBorderSolidColorBrush = System.Windows.Media.Brushes.White;
                    var _ridxReport = rowCounter - 1;
                    var _cidxReport = colCount - 1;
                    // The material is looked up again for every cell from the report's
                    // SelectedMaterial; when that is null, the loop below picks one.
                    var selectedMaterial = projectReport.SelectedMaterial;
                    ABrarerixMaterial material = null;
                    if (selectedMaterial != null)
                    {
                        material = BrarerixHolzListe.GetMaterialObjectByMaterialId(selectedMaterial.Id);
                    }

                    foreach (var charge in projectReport.ListReportCharge)
                    {
                        // With no selected material, the first entry of the first charge that has
                        // material ids is used. If that entry is not an ABrarerixMaterial,
                        // material stays null and the next charge is tried.
                        if(material == null && charge.ListMaterialIds.Count() > 0)
                        {
                            material = charge.ListMaterialIds.FirstOrDefault() as ABrarerixMaterial;
                            if(material is {})
                            {
                                // Storing the choice on the report makes later cells resolve the
                                // same material through the lookup above instead of choosing
                                // again.
                                projectReport.SelectedMaterial = new ReportMaterial()
                                {
                                    Id = material.Id,
                                    Description = material.Sonde,
                                    Unit = material.Unit
                                };
                            }
                        }

                        // Keeps only the measurement sets of this charge whose Id equals the
                        // material Id. While material is null the filter matches nothing, so the
                        // charge falls through to the placeholder branch.
                        var materialData = charge.ListGridMessdaten.Where(elem => material != null && elem.Id == material.Id).ToList();
                        if (materialData.Count > 0)
                        {
                            foreach (var reportGridData in materialData)
                            {
                                // Reads one value at report indices (cell row - 1, cell column -
                                // 1) in the current measurement system; a null result is replaced
                                // with a NaN item so the cell still gets a row.
                                var receivedData = reportGridData.GetDataPoints(_ridxReport, _cidxReport, AppDataContext.MainViewModel.CurrentUsedMeasurementSystem, material);
                                // One star-height row is added per matching measurement set, so
                                // several charges with data split the cell height equally.
                                childBrarerixStackPanel.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                                if(receivedData == null)
                                {
                                    receivedData = new ReportDataItem() { Value = float.NaN };
                                }
                                float input = receivedData.Value;
                                float measuredValue = float.NaN;
                                measuredValue = input;
                                // The value -32768 is replaced with NaN in input, which feeds
                                // the displayed text, and in measuredValue, which feeds the
                                // heat-map colour below.
                                if (input == -32768f)
                                {
                                    input = float.NaN;
                                    measuredValue = float.NaN;
                                }
                                // The text colour comes from TabSummarySettings. Color.FromRgb
                                // makes it fully opaque whatever alpha the setting holds.
                                var color1 = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabSummarySettings?.TextColor;
                                System.Windows.Media.Color mediaColor1 = System.Windows.Media.Color.FromRgb(color1.Red, color1.Green, color1.Blue);
                                var gridItemView = new GridDataItem();
                                // Without a material the value uses default float formatting; with
                                // one, the decimal count comes from GetNachkommaStellen for the
                                // given axis settings.
                                string testToBeShown = string.Format(input.ToString());
                                if(material is {})
                                {
                                    int fixedNachkommastelle = material.GetNachkommaStellen(axisSetting);
                                    var stringFormat = AppMainUtils.GetDisplayNDecimal(fixedNachkommastelle);
                                    testToBeShown = string.Format(input.ToString(stringFormat));
                                }
                              
                                // The label joins value, unit, the shortened charge name, " ~ "
                                // and the measurement set's start date, or whatever
                                // GetNonNullString returns when that is null. A name such as
                                // "ABCDEFGHIJKL" appears as "...CDEFGHIJKL".
                                string finalDataShow = testToBeShown + " " + ChargeUtils.GetMaterialUnit(material) + " " + GetNameLimit(charge.Name) + " ~ " + AppDataContext.GetNonNullString(reportGridData?.StartMessdatum?.ToString());
                                // FontSize falls back to 11 when any link in the settings chain is
                                // null. HideOrShow is Visible only when ShowSummaryTextLabel is
                                // true.
                                gridItemView.DataContext = new
                                {
                                    MessDaten = finalDataShow,
                                    MessTime = "",
                                    Income = new SolidColorBrush(mediaColor1),
                                    HideOrShow = GetShowOrHideText(brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.ShowSummaryTextLabel),
                                    FontSize = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabSummarySettings?.TextFontSize ?? 11,
                                    IsFontBold = GetSummaryFontWeight(brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabSummarySettings?.TextFontWeightsIndex),
                                };
                                // Unlike the charge and history builders, this builder passes the
                                // boundary values to the heat map unchanged, with no fallback for
                                // NaN.
                                double minimumVal = projectReport.CurrentValuesBoundary.Minimum;
                                double maxVal = projectReport.CurrentValuesBoundary.Maximum;
                                var colorHeatMap = new ColorHeatMap().GetColorForValue(measuredValue, minimumVal, maxVal);
                                BrushConverter brushConverter = new BrushConverter();
                                // Builds "#RRGGBB" from the heat-map colour, dropping its alpha;
                                // R=255, G=128, B=0 gives "#FF8000", which BrushConverter parses
                                // into a brush.
                                string heatMapString = "#" + colorHeatMap.R.ToString("X2") + colorHeatMap.G.ToString("X2") + colorHeatMap.B.ToString("X2");
                                gridBorderSolidColorBrush = (Brush)brushConverter.ConvertFromString(heatMapString);
                                // WPF multiplies opacities down the tree, so each item appears at
                                // 0.8 times the heat-map Alpha.
                                childBrarerixStackPanel.Opacity = 0.8;
                                SetGridDataItemView(gridItemView);
                                gridItemView.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                                gridItemView.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                                gridItemView.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                                gridItemView.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                                gridItemView.Background = gridBorderSolidColorBrush;
                                gridItemView.Opacity = new ColorHeatMap().Alpha;
                                childBrarerixStackPanel.Children.Add(gridItemView);
                            }
                        }
                        else
                        {
                            // Placeholder for a charge without matching data: an Auto-height row
                            // holding an empty item with the current cell brush as its background.
                            childBrarerixStackPanel.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = System.Windows.GridLength.Auto });
                            var itemView = new GridDataItem();
                            itemView.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                            itemView.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            itemView.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                            itemView.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                            itemView.Background = gridBorderSolidColorBrush;
                            itemView.Opacity = new ColorHeatMap().Alpha;
                            SetGridDataItemView(itemView);
                            childBrarerixStackPanel.Children.Add(itemView);
                        }
                    }
                    // The frame background here is transparent whether the colour legend is on or
                    // off, so the heat colour shows only through each item's own background.
                    var border = new System.Windows.Controls.Border();
                    if(ReportSettings.IsGridColorLegendEnable == true)
                    {
                        border = GetNewBorder(System.Windows.Media.Brushes.Transparent);
                    }
                    else
                    {
                        border = GetNewBorder(System.Windows.Media.Brushes.Transparent);
                    }
                    
                    childBrarerixStackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    childBrarerixStackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    border.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    border.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    border.Child = childBrarerixStackPanel;
                    // Grid positions are 1-based because row 0 and column 0 hold the labels.
                    System.Windows.Controls.Grid.SetRow(border, rowCounter);
                    System.Windows.Controls.Grid.SetColumn(border, colCount);
                    mainGrid.Children.Add(border);
                }
            }
            // With no charges the labelled grid is still built but Hidden, which keeps its layout
            // space, unlike Collapsed.
            if (projectReport.ListReportCharge.Count == 0)
            {
                mainGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                mainGrid.Visibility = Visibility.Visible;
            }
            return mainGrid;
        }

        /// <summary>
        /// Gives each stacked item a thin transparent border and a 0.12 top and bottom margin,
        /// leaving a small gap between neighbouring items.
        /// </summary>
        private static void SetGridDataItemView(GridDataItem gridItemView)
        {
            gridItemView.BorderThickness = new Thickness(0.75);
            gridItemView.BorderBrush = System.Windows.Media.Brushes.Transparent;
            gridItemView.Margin = new Thickness(0, 0.12, 0, 0.12);
        }

        /// <summary>
        /// Treats a missing setting like false. Hidden keeps the label's space reserved, so cell
        /// heights do not change when the label is turned off.
        /// </summary>
        private static Visibility GetShowOrHideText(bool? showSummaryTextLabel)
        {
            if (!showSummaryTextLabel.HasValue)
                return Visibility.Hidden;
            else
            {
                if (showSummaryTextLabel.Value)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shortens names longer than 10 characters to "..." plus their last 10 characters:
        /// "ABCDEFGHIJKL" (12) starts at index 2 and gives "...CDEFGHIJKL". Names of 10 characters
        /// or fewer are returned unchanged, and null or empty names give "".
        /// </summary>
        private static string GetNameLimit(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";
            string result = name;
            int limitCount = 10;
            int nameLength = name.Length;
            if (nameLength > limitCount)
            {
                int startChar = (nameLength - limitCount);
                result = "..." + result.Substring((startChar), limitCount);
            }
            return result;
        }

        /// <summary>
        /// Wraps the supplied AutoGrid in a border placed at grid cell (1, 1) of a (row + 1) x
        /// (column + 1) grid labelled from reportCharge. Only that one cell is filled, so row = 1
        /// and column = 1 give a 2 x 2 grid with exactly one content cell.
        /// </summary>
        public System.Windows.Controls.Grid GenerateMainGrid(DraveLio.AutoGrid.AutoGrid stackPanel, IReportCharge reportCharge, int row, int column)
        {
            int rowsCount = row + 1;
            int columnsCount = column + 1;
            var mainGrid = new System.Windows.Controls.Grid()
            {
                ShowGridLines = true // Enable grid lines to visualize the boundaries
            };
            AddImageDefaultColumnsAndRow(rowsCount, columnsCount, mainGrid);
            AddGridDescriptions(reportCharge, rowsCount, columnsCount, mainGrid);
            var border = new System.Windows.Controls.Border();
            border.Child = stackPanel;
            System.Windows.Controls.Grid.SetRow(border, 1);
            System.Windows.Controls.Grid.SetColumn(border, 1);
            mainGrid.Children.Add(border);
            return mainGrid;
        }

        /// <summary>
        /// Holds a labelled grid whose cell (1, 1) contains BorderGrid, which in turn wraps
        /// StackPanel. GetHistorySingleBorderView later adds value items to StackPanel.
        /// </summary>
        public class GridCustomView
        {
            /// <summary>
            /// rowCount and columnsCount are total grid sizes, label row and column included; the
            /// defaults of 2 give one label row, one label column and one content cell. When
            /// selectedGrid is given, the labels show that selected row and column instead of
            /// positional ones.
            /// </summary>
            public static GridCustomView GenerateView(IReportCharge reportCharge, int rowCount = 2, int columnsCount = 2, SelectedGrid selectedGrid = null)
            {
                var resultView = new GridCustomView()
                {
                    MainGrid = new System.Windows.Controls.Grid() { },
                    BorderGrid = new System.Windows.Controls.Border() { },
                    StackPanel = new DraveLio.AutoGrid.AutoGrid()
                };

                resultView.StackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                resultView.StackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                resultView.StackPanel.Margin = new Thickness(1);
                resultView.StackPanel.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
                // The border is added before the row and column definitions exist; its row 1,
                // column 1 placement takes effect at layout time, once
                // AddImageDefaultColumnsAndRow has created them.
                resultView.SetViewAsBorderChild();
                resultView.MainGrid.ShowGridLines = true;
                AddImageDefaultColumnsAndRow(rowCount, columnsCount, resultView.MainGrid);
                AddGridDescriptions(reportCharge, rowCount, columnsCount, resultView.MainGrid, selectedGrid);
                return resultView;
            }

            private void SetViewAsBorderChild()
            {
                BorderGrid.Child = StackPanel;
                System.Windows.Controls.Grid.SetRow(BorderGrid, 1);
                System.Windows.Controls.Grid.SetColumn(BorderGrid, 1);
                this.MainGrid.Children.Add(BorderGrid);
            }

            public System.Windows.Controls.Border BorderGrid
            {
                get; private set;
            }
            public System.Windows.Controls.Grid MainGrid
            {
                get; private set;
            }
            public DraveLio.AutoGrid.AutoGrid StackPanel { get; private set; }
        }

        /// <summary>
        /// Adds one value item for report cell (row, column) to gridCustomView.StackPanel. The
        /// indices are used as given, with no label offset. The item comes from the first
        /// measurement set of the charge marked IsSelected. brushesItem returns White unless a data
        /// point is found, in which case it returns that value's heat-map brush. The method returns
        /// early on a null charge, leaving the view untouched.
        /// </summary>
        public static void GetHistorySingleBorderView(GridCustomView gridCustomView, IProjectReport projectReport, IReportCharge reportCharge, int row, int column, out System.Windows.Media.Brush brushesItem, List<float> listMessdaten)
        {
            AppDataContext.BrarerixApp.GridReportViewMode = DraveLio.Interfaces.V1.Model.EReportViewMode.BorderViewMode;
            brushesItem = System.Windows.Media.Brushes.White;
            if (reportCharge is null)
                return;
            var brarerixApplication = AppDataContext.BrarerixApp;
            var singleFilterMaterial = reportCharge.ListGridMessdaten.Where(item => item.IsSelected).FirstOrDefault();
            BrarerixMaterial materialSelected = BrarerixHolzListe.GetMaterialObjectByMaterialId(singleFilterMaterial.Id);
            // The material found for the selected set drives both the data lookup and the decimal
            // format below.
            var receivedData = singleFilterMaterial.GetDataPoints(row, column, AppDataContext.MainViewModel.CurrentUsedMeasurementSystem, materialSelected);
            if (receivedData is { })
            {
                float data = float.NaN;
                float measuredValue = float.NaN;
                data = receivedData.Value;
                measuredValue = data;
                if (!float.IsNaN(measuredValue) && measuredValue != -32768f)
                {
                    // listMessdaten belongs to the caller and gains at most one value per call, so
                    // repeated calls over many cells collect the valid values of all of them.
                    listMessdaten.Add(measuredValue);
                }
                // Both data, the text value, and measuredValue, the heat-map value, become NaN
                // here. listMessdaten above excludes both NaN and -32768.
                if (data == -32768f)
                {
                    data = float.NaN;
                    measuredValue = float.NaN;
                }
                // The text colour comes from TabHistorySettings and is made opaque by
                // Color.FromRgb.
                var color1 = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabHistorySettings?.TextColor;
                System.Windows.Media.Color mediaColor1 = System.Windows.Media.Color.FromRgb(color1.Red, color1.Green, color1.Blue);
                var gridItemView = new GridDataItem();
                string testToBeShown = string.Format(data.ToString());
                if (materialSelected is { })
                {
                    int fixedNachkommastelle = materialSelected.GetNachkommaStellen(AppDataContext.BrarerixApp.AppAxisGlobalSettings);
                    var stringFormat = AppMainUtils.GetDisplayNDecimal(fixedNachkommastelle);
                    testToBeShown = string.Format(data.ToString(stringFormat));
                }
                var iTabHistorySetting = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabHistorySettings;
                // The history label is value, unit, " ~ " and the charge's CreationDateTime, with
                // no charge name.
                string finalDataShow = testToBeShown + " " + ChargeUtils.GetMaterialUnit(materialSelected) + " ~ " + reportCharge.CreationDateTime;
                // DefaultFontSize falls back to 16. A missing weight index becomes 0, which
                // GetSummaryFontWeight maps to Normal.
                gridItemView.DataContext = new
                {
                    MessDaten = finalDataShow,
                    MessTime = "",
                    Income = new SolidColorBrush(mediaColor1),
                    DefaultFontSize = iTabHistorySetting?.TextFontSize ?? 16,
                    IsFontBold = GetSummaryFontWeight(iTabHistorySetting?.TextFontWeightsIndex ?? 0),
                };
                double measuredDoubleMinimum = projectReport.CurrentValuesBoundary.Minimum;
                double measuredDoubleMaximum = projectReport.CurrentValuesBoundary.Maximum;
                // NaN bounds fall back to 0 and 100; with both NaN, a value of 42 is coloured at
                // 42 % of the 0..100 range.
                var iMeasuredMinimumFinal = double.IsNaN(measuredDoubleMinimum) ? 0 : measuredDoubleMinimum;
                var iMeasuredMaximumFinal = double.IsNaN(measuredDoubleMaximum) ? 100 : measuredDoubleMaximum;
                var colorHeatMap = new ColorHeatMap().GetColorForValue(measuredValue, iMeasuredMinimumFinal, iMeasuredMaximumFinal);
                BrushConverter brushConverter = new BrushConverter();
                string heatMapString = "#" + colorHeatMap.R.ToString("X2") + colorHeatMap.G.ToString("X2") + colorHeatMap.B.ToString("X2");
                // The same brush goes to the caller through the out parameter and becomes this
                // item's background.
                brushesItem = (Brush)brushConverter.ConvertFromString(heatMapString);
                gridItemView.Opacity = new ColorHeatMap().Alpha;
                gridItemView.Background = brushesItem;
                gridItemView.Opacity = new ColorHeatMap().Alpha;
                gridItemView.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                gridItemView.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                gridItemView.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                gridItemView.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                // Every call adds one more star-height row and item, so several calls on the same
                // view stack their values evenly in the cell.
                gridCustomView.StackPanel.Opacity = 0.8;
                gridCustomView.StackPanel.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                gridCustomView.StackPanel.Children.Add(gridItemView);
            }
        }

        /// <summary>
        /// Builds the single-charge grid. Each cell is a centred vertical StackPanel holding one
        /// item for every measurement set of the charge that is selected and returns data for that
        /// cell. When the colour legend is enabled, the cell frame takes the heat colour of the
        /// last such set.
        /// </summary>
        private static System.Windows.Controls.Grid GeneraGridWithBorderHelperFcn(IProjectReport projectReport, IReportCharge reportCharge)
        {
            var brarerixApplication = AppDataContext.BrarerixApp;
            if ((projectReport is null) || (reportCharge is null))
            {
                return new System.Windows.Controls.Grid();
            }

            projectReport.InitiaizeRowColumnSize();

            int rowsCount = projectReport.RowsCount + 1;
            int columnsCount = projectReport.ColumnsCount + 1;
            var mainGrid = new System.Windows.Controls.Grid()
            {
                ShowGridLines = true // Enable grid lines to visualize the boundaries
            };
            AddImageDefaultColumnsAndRow(rowsCount, columnsCount, mainGrid);
            System.Windows.Media.Brush gridBorderSolidColorBrush = null;
            AddGridDescriptions(reportCharge, rowsCount, columnsCount, mainGrid);
            var listMessdaten = new List<float>();
            for (int rowCounter = 1; rowCounter < rowsCount; rowCounter++)
            {
                for (int colCount = 1; colCount < columnsCount; colCount++)
                {
                    var childBrarerixStackPanel = new StackPanel();
                    childBrarerixStackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    childBrarerixStackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    childBrarerixStackPanel.Margin = new Thickness(0);
                    childBrarerixStackPanel.Orientation = Orientation.Vertical;

                    // Reset to White for each cell; after the loop it holds the colour of the last
                    // selected set that had data, or White when none had.
                    gridBorderSolidColorBrush = System.Windows.Media.Brushes.White;
                    var ridxReport = rowCounter - 1;
                    var cidxReport = colCount - 1;
                    foreach (var charge in reportCharge.ListGridMessdaten)
                    {
                        // The material is looked up from each measurement set's own Id.
                        // GetDataPoints runs for every set, and only afterwards does IsSelected
                        // decide whether the result is shown.
                        var materialSelected = BrarerixHolzListe.GetMaterialObjectByMaterialId(charge.Id);
                        var receivedData = charge.GetDataPoints(ridxReport, cidxReport, AppDataContext.MainViewModel.CurrentUsedMeasurementSystem, materialSelected);
                        if ((receivedData is { }) && charge.IsSelected)
                        {
                            float data = float.NaN;
                            float measuredValue = float.NaN;
                            data = receivedData.Value;
                            measuredValue = data;
                            // As in the other builders, the displayed text and the heat-map
                            // value both become NaN.
                            if (data == -32768f)
                            {
                                data = float.NaN;
                                measuredValue = float.NaN;
                            }
                            // The text colour comes from TabChargeSettings and is made opaque by
                            // Color.FromRgb.
                            var color1 = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabChargeSettings?.TextColor;
                            System.Windows.Media.Color mediaColor1 = System.Windows.Media.Color.FromRgb(color1.Red, color1.Green, color1.Blue);
                            var gridItemView = new GridDataItem();

                            string testToBeShown = string.Format(data.ToString());

                            if (materialSelected is { })
                            {
                                int fixedNachkommastelle = materialSelected.GetNachkommaStellen(AppDataContext.BrarerixApp.AppAxisGlobalSettings);
                                var stringFormat = AppMainUtils.GetDisplayNDecimal(fixedNachkommastelle);
                                testToBeShown = string.Format(data.ToString(stringFormat));
                            }
                            // The charge view label holds only the formatted value and the unit.
                            string finalDataShow = testToBeShown + " " + ChargeUtils.GetMaterialUnit(materialSelected);
                            var iTabChargeSetting = brarerixApplication?.AppAxisGlobalSettings?.ReportSectionSettings?.TabChargeSettings;
                            // DefaultFontSize falls back to 20, and a missing weight index becomes
                            // 0, which maps to Normal.
                            gridItemView.DataContext = new
                            {
                                MessDaten = finalDataShow,
                                MessTime = "",
                                Income = new SolidColorBrush(mediaColor1),
                                DefaultFontSize = iTabChargeSetting?.TextFontSize ?? 20,
                                IsFontBold = GetSummaryFontWeight(iTabChargeSetting?.TextFontWeightsIndex ?? 0),
                            };

                            double measuredDoubleMinimum = projectReport.CurrentValuesBoundary.Minimum;
                            double measuredDoubleMaximum = projectReport.CurrentValuesBoundary.Maximum;
                            // NaN bounds fall back to 0 and 100, the same rule the history builder
                            // uses.
                            var iMeasuredMinimumFinal = double.IsNaN(measuredDoubleMinimum) ? 0 : measuredDoubleMinimum;
                            var iMeasuredMaximumFinal = double.IsNaN(measuredDoubleMaximum) ? 100 : measuredDoubleMaximum;
                            gridItemView.Margin = new Thickness(0);
                            gridItemView.Opacity = new ColorHeatMap().Alpha;
                            childBrarerixStackPanel.Children.Add(gridItemView);
                            // The item has already been added to the panel; the computed colour is
                            // kept only in gridBorderSolidColorBrush for the cell frame below, not
                            // set as the item's background.
                            var colorHeatMap = new ColorHeatMap().GetColorForValue(measuredValue, iMeasuredMinimumFinal, iMeasuredMaximumFinal);
                            BrushConverter brushConverter = new BrushConverter();
                            string heatMapString = "#" + colorHeatMap.R.ToString("X2") + colorHeatMap.G.ToString("X2") + colorHeatMap.B.ToString("X2");
                            gridBorderSolidColorBrush = (Brush)brushConverter.ConvertFromString(heatMapString);
                            childBrarerixStackPanel.Opacity = 0.8;
                        }
                    }
                    var border = new System.Windows.Controls.Border();
                    // With the legend enabled, the frame shows the last computed heat colour, or
                    // White when none was found. With the legend disabled, GetNewBorder() leaves
                    // the background null.
                    if (ReportSettings.IsGridColorLegendEnable == true)
                    {
                        border = GetNewBorder(gridBorderSolidColorBrush);
                    }
                    else
                    {
                        border = GetNewBorder();
                    }
                    border.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    border.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    border.Child = childBrarerixStackPanel;
                    System.Windows.Controls.Grid.SetRow(border, rowCounter);
                    System.Windows.Controls.Grid.SetColumn(border, colCount);
                    mainGrid.Children.Add(border);
                }
            }
            return mainGrid;
        }

        /// <summary>
        /// Maps a weight index to a WPF FontWeight: 0 Normal, 1 Light, 2 Bold, 3 Medium. Null and
        /// any other value give Normal. All three builders use it for the IsFontBold value.
        /// </summary>
        public static System.Windows.FontWeight GetSummaryFontWeight(int? textFontWeightsIndex)
        {
            if (!textFontWeightsIndex.HasValue)
            {
                return System.Windows.FontWeights.Normal;
            }

            switch (textFontWeightsIndex.Value)
            {
                case 0:
                    return System.Windows.FontWeights.Normal;
                case 1:
                    return System.Windows.FontWeights.Light;
                case 2:
                    return System.Windows.FontWeights.Bold;
                case 3:
                    return System.Windows.FontWeights.Medium;
                default:
                    return System.Windows.FontWeights.Normal;
            }
        }

        #region Private Members

        /// <summary>
        /// Fills row 0 and column 0: a white corner cell at (0, 0), then gray label cells with
        /// white 20-point text and a tooltip. Column labels come from ColumnsDescription[col - 1]
        /// and row labels from RowsDescription[row - 1]. A position past the list end gets the
        /// resource label plus its 1-based number, for example TextRowLabel + " (3)" for grid row
        /// 3.
        /// </summary>
        private static void AddGridDescriptions(IReportCharge reportCharge, int RowsCount, int ColumnsCount, System.Windows.Controls.Grid gridImageOuter, Utils.SelectedGrid selectedGrid = null)
        {
            // Both counts are null when the charge or its description list is null; each header
            // then gets its numbered fallback label.
            int? maxColumns = reportCharge?.ColumnsDescription?.Count;
            int? maxRows = reportCharge?.RowsDescription?.Count;
            for (int row = 0; row < RowsCount; row++)
            {
                for (int col = 0; col < ColumnsCount; col++)
                {
                    if (row == 0 && col == 0)
                    {
                        var topLeftBorder = new System.Windows.Controls.Border();
                        topLeftBorder.Background = System.Windows.Media.Brushes.White;
                        topLeftBorder.BorderBrush = System.Windows.Media.Brushes.White;
                        topLeftBorder.BorderThickness = new System.Windows.Thickness(1);
                        System.Windows.Controls.Grid.SetRow(topLeftBorder, row);
                        System.Windows.Controls.Grid.SetColumn(topLeftBorder, col);
                        gridImageOuter.Children.Add(topLeftBorder);
                    }
                    else if (row == 0 || col == 0)
                    {
                        var topBorder = new System.Windows.Controls.Border();
                        System.Windows.Controls.StackPanel toolTipForGridBorder = GetToolTipForGridBorder();
                        topBorder.ToolTip = toolTipForGridBorder;
                        var textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = 20;
                        textBlock.FontWeight = FontWeights.Medium;
                        textBlock.TextWrapping = TextWrapping.Wrap;
                        textBlock.TextAlignment = TextAlignment.Justify;
                        textBlock.Foreground = System.Windows.Media.Brushes.White;
                        textBlock.Padding = new Thickness(2, 2, 2, 2);
                        if (row == 0)
                        {
                            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                            var columnNumber = col - 1;
                            // A selected grid replaces the positional index, so every column
                            // header shows the description of SelectedColumn.
                            if (selectedGrid != null)
                            {
                                columnNumber = selectedGrid.SelectedColumn;
                                textBlock.Text = reportCharge.ColumnsDescription[columnNumber];
                            }
                            else if (maxColumns.HasValue && columnNumber < maxColumns.Value)
                            {
                                textBlock.Text = reportCharge.ColumnsDescription[columnNumber];
                            }
                            else
                            {
                                textBlock.Text = Resources.TextColumnLabel + " (" + col + ")";
                            }
                        }
                        else if (col == 0)
                        {
                            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                            var rowNumber = row - 1;
                            // In the same way, every row header shows the description of
                            // SelectedRow when a selected grid is given.
                            if (selectedGrid != null)
                            {
                                rowNumber = selectedGrid.SelectedRow;
                                textBlock.Text = reportCharge.RowsDescription[rowNumber];
                            }
                            else
                            {
                                if (maxRows.HasValue && rowNumber < maxRows)
                                {
                                    textBlock.Text = reportCharge.RowsDescription[rowNumber];
                                }
                                else
                                {
                                    textBlock.Text = Resources.TextRowLabel + " (" + row + ")";
                                }
                            }
                        }

                        if (col == 0)
                        {
                            // Row labels are turned -90 degrees so they read bottom to top.
                            // LayoutTransform, unlike RenderTransform, makes the Auto-width label
                            // column measure the rotated size.
                            var rotateTransform = new System.Windows.Media.RotateTransform(-90);
                            var transformGroup = new System.Windows.Media.TransformGroup();
                            transformGroup.Children.Add(rotateTransform);

                            textBlock.LayoutTransform = transformGroup;
                        }
                        topBorder.Child = textBlock;
                        topBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                        topBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        topBorder.Background = System.Windows.Media.Brushes.Gray;
                        topBorder.BorderBrush = System.Windows.Media.Brushes.White;
                        topBorder.BorderThickness = new System.Windows.Thickness(1);
                        System.Windows.Controls.Grid.SetRow(topBorder, row);
                        System.Windows.Controls.Grid.SetColumn(topBorder, col);
                        gridImageOuter.Children.Add(topBorder);
                    }
                }
            }
        }

        /// <summary>
        /// Same header layout as AddGridDescriptions, but the labels come from the project report's
        /// ColumnsDescription and RowsDescription, and there is no selected-cell override.
        /// </summary>
        private static void AddGridDescriptionsToProject(IProjectReport projectReport, int rowsCount, int columnsCount, System.Windows.Controls.Grid gridImageOuter)
        {
            for (int row = 0; row < rowsCount; row++)
            {
                for (int col = 0; col < columnsCount; col++)
                {
                    if (row == 0 && col == 0)
                    {
                        var topLeftBorder = new System.Windows.Controls.Border();
                        topLeftBorder.Background = System.Windows.Media.Brushes.White;
                        topLeftBorder.BorderBrush = System.Windows.Media.Brushes.White;
                        topLeftBorder.BorderThickness = new System.Windows.Thickness(1);
                        System.Windows.Controls.Grid.SetRow(topLeftBorder, row);
                        System.Windows.Controls.Grid.SetColumn(topLeftBorder, col);
                        gridImageOuter.Children.Add(topLeftBorder);
                    }
                    else if (row == 0 || col == 0)
                    {
                        var topBorder = new System.Windows.Controls.Border();
                        var toolTipForGridBorder = GetToolTipForGridBorder();
                        topBorder.ToolTip = toolTipForGridBorder;
                        var textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.FontSize = 20;
                        textBlock.FontWeight = FontWeights.Medium;
                        textBlock.TextWrapping = TextWrapping.Wrap;
                        textBlock.TextAlignment = TextAlignment.Justify;
                        textBlock.Foreground = System.Windows.Media.Brushes.White;
                        textBlock.Padding = new Thickness(2, 2, 2, 2);
                        if (row == 0)
                        {
                            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                            var columnNumber = col - 1;
                            {
                                // Positions past the end of the description list get numbered
                                // fallback labels, so a grid wider than the list still shows a
                                // label in every header.
                                if (columnNumber < projectReport.ColumnsDescription.Count)
                                {
                                    textBlock.Text = projectReport.ColumnsDescription[columnNumber];
                                }
                                else
                                {
                                    textBlock.Text = Resources.TextColumnLabel + " (" + col + ")";
                                }
                            }
                        }
                        else if (col == 0)
                        {
                            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                            var rowNumber = row - 1;
                            if (rowNumber < projectReport.RowsDescription.Count)
                            {
                                textBlock.Text = projectReport.RowsDescription[rowNumber];
                            }
                            else
                            {
                                textBlock.Text = Resources.TextRowLabel + " (" + row + ")";
                            }
                        }

                        if (col == 0)
                        {
                            var rotateTransform = new System.Windows.Media.RotateTransform(-90);
                            var transformGroup = new System.Windows.Media.TransformGroup();
                            transformGroup.Children.Add(rotateTransform);

                            textBlock.LayoutTransform = transformGroup;
                        }
                        topBorder.Child = textBlock;
                        topBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                        topBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        topBorder.Background = System.Windows.Media.Brushes.Gray;
                        topBorder.BorderBrush = System.Windows.Media.Brushes.White;
                        topBorder.BorderThickness = new System.Windows.Thickness(1);
                        System.Windows.Controls.Grid.SetRow(topBorder, row);
                        System.Windows.Controls.Grid.SetColumn(topBorder, col);
                        gridImageOuter.Children.Add(topBorder);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header tooltip as a bold title line over a light description line. A new
        /// panel is made for every header, because a WPF element can have only one parent.
        /// </summary>
        private static StackPanel GetToolTipForGridBorder()
        {
            var stackPanel = new StackPanel()
            {
                Orientation = Orientation.Vertical
            };
            var textBlock = new TextBlock();
            textBlock.Text = Resources.TextAddColumnRowsTooltipTitle;
            textBlock.FontWeight = FontWeights.ExtraBold;
            stackPanel.Children.Add(textBlock);

            var textBlock1 = new TextBlock();
            textBlock1.Text = Resources.TextAddColumnRowsTooltipDescription;
            textBlock1.FontWeight = FontWeights.Light;
            textBlock1.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            textBlock1.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            stackPanel.Children.Add(textBlock1);
            return stackPanel;
        }

        /// <summary>
        /// Adds columnCount columns and rowCount rows of default star size. The first column and
        /// row are Auto-sized only when there is at least one data row and one data column (both
        /// counts above 1); otherwise they get size 0, which hides the labels. For example,
        /// rowCount 4 and columnCount 5 give an Auto label row plus 3 star rows, and an Auto label
        /// column plus 4 star columns.
        /// </summary>
        private static void AddImageDefaultColumnsAndRow(int rowCount, int columnCount, System.Windows.Controls.Grid dynamicGrid)
        {
            bool enableColumnRowWithDefault = (rowCount - 1 > 0) && (columnCount - 1 > 0);
            for (int col = 0; col < columnCount; col++)
            {
                var columnDefintion = new System.Windows.Controls.ColumnDefinition();
                if (col == 0)
                {
                    if (enableColumnRowWithDefault)
                    {
                        columnDefintion.Width = System.Windows.GridLength.Auto;
                    }
                    else
                    {
                        columnDefintion.Width = new System.Windows.GridLength(0);
                    }
                }
                dynamicGrid.ColumnDefinitions.Add(columnDefintion);
            }
            for (int row = 0; row < rowCount; row++)
            {
                System.Windows.Controls.RowDefinition rowDefinition = new System.Windows.Controls.RowDefinition();

                if (row == 0)
                {
                    if (enableColumnRowWithDefault)
                    {
                        rowDefinition.Height = System.Windows.GridLength.Auto;
                    }
                    else
                    {
                        rowDefinition.Height = new System.Windows.GridLength(0);
                    }
                }
                dynamicGrid.RowDefinitions.Add(rowDefinition);
            }
        }

        /// <summary>
        /// Makes the rounded blue cell frame: 1.2 thick, corner radius 5, margin 0.8, opacity 0.9.
        /// The background ends up as borderColor; with no argument it is null, which draws nothing
        /// and makes the empty frame area ignore hit-testing.
        /// </summary>
        private static System.Windows.Controls.Border GetNewBorder(System.Windows.Media.Brush borderColor = null)
        {
            var gridBorder = new System.Windows.Controls.Border();
            gridBorder.BorderThickness = new System.Windows.Thickness(1.2);
            gridBorder.CornerRadius = new System.Windows.CornerRadius(5);
            gridBorder.BorderBrush = System.Windows.Media.Brushes.Blue;
            gridBorder.Background = System.Windows.Media.Brushes.Transparent;
            gridBorder.Margin = new System.Windows.Thickness(0.8);
            gridBorder.Opacity = 0.9;
            gridBorder.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            gridBorder.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            gridBorder.Background = borderColor;
            return gridBorder;
        }
        /// <summary>
        /// Returns null for a null, empty or whitespace path. Otherwise the path goes through
        /// BrarerixImageConverter, and the result is null when the converter returns something
        /// other than a BitmapImage.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapImage GetBitmapImage(string fileNameImageAbsolut)
        {
            if (string.IsNullOrEmpty(fileNameImageAbsolut) || string.IsNullOrWhiteSpace(fileNameImageAbsolut))
            {
                return null;
            }
            return new BrarerixImageConverter().Convert(fileNameImageAbsolut, null, null, null) as System.Windows.Media.Imaging.BitmapImage;
        }

        /// <summary>
        /// Maps the ImageStretch setting onto the brush: 0 None, 1 Fill, 2 Uniform, 3
        /// UniformToFill. Any other value leaves the brush's Stretch unchanged, as does an app that
        /// is not an ABrarerixApplication or has no global settings.
        /// </summary>
        private static void FillImageStretch(System.Windows.Media.ImageBrush uniformToFillBrush)
        {
            ABrarerixApplication app = AppDataContext.BrarerixApp as ABrarerixApplication;
            if (app?.AppAxisGlobalSettings == null)
            {
                return;
            }
            if (app.AppAxisGlobalSettings.ImageStretch == 0)
            {
                uniformToFillBrush.Stretch = System.Windows.Media.Stretch.None;
            }
            else if (app.AppAxisGlobalSettings.ImageStretch == 1)
            {
                uniformToFillBrush.Stretch = System.Windows.Media.Stretch.Fill;
            }
            else if (app.AppAxisGlobalSettings.ImageStretch == 2)
            {
                uniformToFillBrush.Stretch = System.Windows.Media.Stretch.Uniform;
            }
            else if (app.AppAxisGlobalSettings.ImageStretch == 3)
            {
                uniformToFillBrush.Stretch = System.Windows.Media.Stretch.UniformToFill;
            }
        }
        #endregion
    }
}
