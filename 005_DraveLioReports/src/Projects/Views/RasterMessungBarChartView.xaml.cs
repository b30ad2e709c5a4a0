/*
 * Shows a bar chart of one grid cell's measured value across the report charges of a project
 * report, together with a statistics text and a cell picker. The view refreshes a heat-colour
 * border when it loads and whenever the report service raises ColorMapChanged, and it copies the
 * view model's font settings onto the tick bar and text blocks as they load. The view model
 * subscribes to report service events in its constructor and detaches them in UnloadedCommand. Tab
 * changes, material changes, project selection and cell selection all lead into
 * InitializeChartBarItems, which rebuilds the grid view, bars, titles and statistics.
 */
using DraveLio.Core.Resources;
using DraveLio.Core.Resources.Library;
using DraveLio.Core.Resources.Library.CustomTickBars;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Events;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Reports.Converters;
using DraveLio.Reports.Models;
using DraveLio.Reports.Utils;
using DraveLio.UIs.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static DraveLio.Reports.Converters.ReportBorderGridUtils;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// Interaktionslogik für RasterMessungBarChartView.xaml
    /// </summary>
    public partial class RasterMessungBarChartView : UserControl
    {
        public RasterMessungBarChartView()
        {
            InitializeComponent();
            // The border background is refreshed both on Loaded and on ColorMapChanged, so the
            // heat colours follow colour map changes made while the view is shown.
            Loaded += (sender, args) =>
            {
                DialogViewsState.UpdateBorderBackground(borderMeasurementColorHeat);
            };
            var reportService = DialogIoc.Instance.Resolve<IReportCommonService>();
            reportService.ColorMapChanged += (sender, args) =>
            {
                DialogViewsState.UpdateBorderBackground(borderMeasurementColorHeat);
            };
        }

        /// <summary>
        /// Takes the tick frequency from the report's current values boundary. A null anywhere in
        /// that chain, or a NaN value, leaves the tick bar at its defaults, including its font
        /// size, which is only applied together with a valid frequency.
        /// </summary>
        private void customTickbar_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is RasterMessungBarChartViewVM viewModel)
            {
                double? tickFrequency = viewModel.ProjectReport?.CurrentValuesBoundary?.TickFrequency;
                if (tickFrequency.HasValue && !double.IsNaN(tickFrequency.Value))
                {
                    customTickbar.TickFrequency = tickFrequency.Value;
                    customTickbar.FontSizeTickBar = viewModel.TextFontSize;
                }
            }
        }

        /// <summary>
        /// Applies font size and weight once, at load time; later changes to TextFontSize or
        /// FontWeight are not pushed to text blocks that have already loaded.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var cusText = sender as TextBlock;
            if (cusText == null || !(DataContext is RasterMessungBarChartViewVM viewModel))
            {
                return;
            }
            cusText.FontSize = viewModel.TextFontSize;
            cusText.FontWeight = viewModel.FontWeight;
        }
    }

    /// <summary>
    /// The selected cell is stored as zero-based row and column indexes, while RowColumnItem and
    /// all displayed cell labels are one-based.
    /// </summary>
    public class RasterMessungBarChartViewVM : BindableBase
    {
        private IReportCommonService m_reportService;
        private int m_SelectedRow;
        private int _SelectedColumn;
        private int _SelectedIndex;
        private string m_YAxisTitle;
        private string m_BarChartTitle;
        private IProjectReport m_ProjectReport;
        /// <summary>
        /// Re-entry guards: _isReportingLoading covers project selection and isLoading covers tab
        /// changes, so a nested event during a rebuild is ignored.
        /// </summary>
        private bool _isReportingLoading;
        private bool isLoading;
        private double m_minimum;
        private double m_maximum;
        private string m_TextRasterMessungReportHistory;
        private string m_StatisticsSummary;
        private ObservableCollection<RowColumnItem> m_RowsColumnsItems = new ObservableCollection<RowColumnItem>();
        private ObservableCollection<BarChartDataItem> m_barChartDataItems = new ObservableCollection<BarChartDataItem>();
        /// <summary>
        /// Default used until FillChargeData replaces it with the configured size, or with 14 when
        /// no setting is found.
        /// </summary>
        private int m_TextFontSize = 15;
        private System.Windows.FontWeight m_FontWeight = System.Windows.FontWeights.Medium;

        /// <summary>
        /// ProjectReport and RasterGridBarChartView must be assigned before
        /// InitializeChartBarItems, because it returns early on a null report and writes the
        /// generated grid into the view's border. The remove-then-add on ReportProjectSelected
        /// keeps this instance subscribed only once.
        /// </summary>
        public RasterMessungBarChartViewVM(RasterMessungBarChartView rasterMessungBarChartView, IProjectReport projectReport)
        {
            ProjectReport = projectReport;
            RasterGridBarChartView = rasterMessungBarChartView; ;
            RowColumnSelectionCommand = new BrarerixDelegateCommand(ExecuteSelectionCommand, (p) => { return true; });
            UnloadedCommand = new BrarerixDelegateCommand(ExecuteUnloadedCommand, (p) => { return true; });
            InitializeChartBarItems();

            ReportService.TabItemChanged += ReportService_TabItemChanged;
            ReportService.MaterialSelectedChanged += ReportService_MaterialSelectedChanged;
            ReportService.ReportProjectSelected -= HandleReportProjectSelectd;
            ReportService.ReportProjectSelected += HandleReportProjectSelectd;
            // InitializeChartBarItems already fills the cell list, but it returns early outside
            // ReportPage mode, so this call makes sure the picker is filled in that case as well.
            InitializeRowColumnsDescriptions();
            // The assigned text is irrelevant: the getter rebuilds the header on every read, so
            // the assignment only raises the change notification.
            TextRasterMessungReportHistory = "update";
        }

        /// <summary>
        /// Detaches the three handlers attached in the constructor, so the service no longer calls
        /// into a view model whose view has unloaded.
        /// </summary>
        private void ExecuteUnloadedCommand(object obj)
        {
            ReportService.TabItemChanged -= ReportService_TabItemChanged;
            ReportService.ReportProjectSelected -= HandleReportProjectSelectd;
            ReportService.MaterialSelectedChanged -= ReportService_MaterialSelectedChanged;
        }

        private void ReportService_TabItemChanged(object sender, TabItemChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            isLoading = true;
            InitializeRowColumnsDescriptions();
            InitializeChartBarItems();
            isLoading = false;
            TextRasterMessungReportHistory = "update";
        }

        /// <summary>
        /// A material change keeps the cell list and selection, and only rebuilds the bars and the
        /// header.
        /// </summary>
        private void ReportService_MaterialSelectedChanged(object sender, MaterialSelectedEventArgs e)
        {
            InitializeChartBarItems();
            TextRasterMessungReportHistory = "update";
        }

        /// <summary>
        /// The cell list is cleared because InitializeRowColumnsDescriptions skips work while the
        /// list has entries; clearing it lets the list be rebuilt for the new report's dimensions.
        /// SelectedRowIndex and SelectedColumnIndex are not reset, so the previously chosen cell
        /// carries over to the new report.
        /// </summary>
        private void HandleReportProjectSelectd(object sender, ReportProjectSelectedEventArgs args)
        {
            if (_isReportingLoading)
            {
                return;
            }
            _isReportingLoading = true;

            ProjectReport = args.ProjectReport;
            BarChartTitle = "";
            YAxisTitle = "";
            RowsColumnsItems.Clear();

            InitializeChartBarItems();
            // Selects the first picker entry, which is cell (1,1) because the list is built row by
            // row.
            SelectedIndex = 0;

            _isReportingLoading = false;
        }

        /// <summary>
        /// The command parameter must be the ComboBox itself. For example, an item with RowIndex 2
        /// and ColumnIndex 3 selects row index 1 and column index 2.
        /// </summary>
        private void ExecuteSelectionCommand(object sender)
        {
            if ((sender as ComboBox).SelectedItem is RowColumnItem objItem)
            {
                SelectedRowIndex = objItem.RowIndex - 1;  //Convertion ordinals to cardinals
                SelectedColumnIndex = objItem.ColumnIndex - 1; //Convertion ordinals to cardinals
            }
            TextRasterMessungReportHistory = "update";
            InitializeChartBarItems();
        }

        /// <summary>
        /// Builds one entry per cell in row-major order; a 2x3 report gives
        /// (1,1),(1,2),(1,3),(2,1),(2,2),(2,3). With zero rows or columns the list stays empty, so
        /// the next call tries again.
        /// </summary>
        private void InitializeRowColumnsDescriptions()
        {
            if (ProjectReport == null)
            {
                return;
            }
            if (RowsColumnsItems.Count > 0)
            {
                return;
            }
            int rowsCount = ProjectReport.RowsCount;
            int columnsCount = ProjectReport.ColumnsCount;
            for (int i = 0; i < rowsCount; i++)
            {
                for (int j = 0; j < columnsCount; j++)
                {
                    int rowValue = i + 1;
                    int columnValue = j + 1;

                    RowColumnItem itemToAdd = new RowColumnItem() { RowIndex = i + 1, ColumnIndex = j + 1, Description = Resources.TextCellNumber + ": (" + rowValue + "," + columnValue + ")" };
                    RowsColumnsItems.Add(itemToAdd);
                }
            }
        }

        /// <summary>
        /// Runs only in ReportPage display mode and only when there is a report. YAxisTitle is
        /// cleared so that FillChargeData takes it from the first sensor that matches the selected
        /// cell.
        /// </summary>
        private void InitializeChartBarItems()
        {
            if (ReportService.CurrentDisplayModel != CurrentViewMode.ReportPage)
            {
                return;
            }
            if (ProjectReport == null)
            {
                return;
            }

            InitializeRowColumnsDescriptions();
            YAxisTitle = "";
            BarChartDataItems.Clear();

            // Without charges, the grid view is generated with no charge and no selected cell.
            // Otherwise the first charge and the current cell selection are passed to the
            // generator.
            if (ProjectReport.ListReportCharge.Count == 0)
            {
                var customView = GridCustomView.GenerateView(null, 2, 2, null);
                RasterGridBarChartView.borderBarChartView.Child = customView.MainGrid;
                List<float> listMessdaten = new List<float>();
                foreach (IReportCharge reportCharge in ProjectReport.ListReportCharge)
                {
                    FillChargeData(customView, ProjectReport, reportCharge, listMessdaten);
                }
            }
            else
            {
                var currentSelectedGrid = new SelectedGrid() { SelectedColumn = SelectedColumnIndex, SelectedRow = SelectedRowIndex };
                var customView = GridCustomView.GenerateView(ProjectReport.ListReportCharge[0], 2, 2, currentSelectedGrid);
                RasterGridBarChartView.borderBarChartView.Child = customView.MainGrid;
                // One list is created per rebuild and the same list is handed to every charge, so
                // values added to it while one charge is processed remain present for the charges
                // that follow.
                List<float> listMessdaten = new List<float>();
                foreach (IReportCharge reportCharge in ProjectReport.ListReportCharge)
                {
                    FillChargeData(customView, ProjectReport, reportCharge, listMessdaten);
                }
            }

            Minimum = double.PositiveInfinity;
            Maximum = double.PositiveInfinity;
        }

        /// <summary>
        /// The getter recomputes the header from the current material, report name and cell on
        /// every read, so the stored value is never returned stale.
        /// </summary>
        public string TextRasterMessungReportHistory
        {
            get
            {
                InitializeTabItemHeader();
                return m_TextRasterMessungReportHistory;
            }
            set
            {
                m_TextRasterMessungReportHistory = value;
                OnNotifyPropertyChanged("TextRasterMessungReportHistory");
            }
        }

        /// <summary>
        /// With a material whose Id is 12 and whose unit is %, the text "12  [%]" fills placeholder
        /// {0} of the resource format. Without a material, every hyphen is removed from the whole
        /// header, including any in the report name.
        /// </summary>
        private void InitializeTabItemHeader()
        {
            string seperator = "";
            if (m_ProjectReport?.SelectedMaterial != null)
            {
                seperator = m_ProjectReport?.SelectedMaterial?.Id + "  [" + m_ProjectReport?.SelectedMaterial?.Unit + "]";
            }

            m_TextRasterMessungReportHistory = String.Format(Resources.TextRasterMessungReportHistory, seperator) + " ~ " + Resources.TextReportName + " " + m_ProjectReport?.Name + " " + GetSelectedCell();

            if (string.IsNullOrEmpty(seperator))
            {
                m_TextRasterMessungReportHistory = m_TextRasterMessungReportHistory.Replace("-", "");
            }
        }

        /// <summary>
        /// Converts the zero-based selection to the one-based label; row 0 and column 2 give
        /// "(1,3)".
        /// </summary>
        internal string GetSelectedCell()
        {
            return Resources.TextCellNumber + " (" + (SelectedRowIndex + 1) + "," + (SelectedColumnIndex + 1) + ")";
        }

        /// <summary>
        /// Called once per charge; the title and the font settings are overwritten each time with
        /// the same values. StatisticsSummary is reset on each call, so the text that stays is the
        /// one from the last charge that produced statistics. Each selected sensor entry whose data
        /// item lies at the selected cell adds one bar, named after the charge and coloured with
        /// the brush returned by the border helper.
        /// </summary>
        private void FillChargeData(GridCustomView customView, IProjectReport project, IReportCharge reportCharge, List<float> listMessdaten)
        {
            TextFontSize = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings?.TabHistorySettings?.TextFontSize ?? 14;
            FontWeight = ReportBorderGridUtils.GetSummaryFontWeight(AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings?.TabHistorySettings?.TextFontWeightsIndex);

            string titlePositionText = ", " + Resources.TextCellNumber + " (" + (SelectedRowIndex + 1) + "," + (SelectedColumnIndex + 1) + ")";
            StatisticsSummary = "";
            BarChartTitle = Resources.TabItemHeaderGridMessungMessMode + ": " + titlePositionText + " " + project.Name;
            foreach (ReportGridData gridItemSingleSensoren in reportCharge.ListGridMessdaten)
            {
                if (gridItemSingleSensoren.IsSelected)
                {
                    BrarerixMaterial m = BrarerixHolzListe.GetMaterialObjectByMaterialId(gridItemSingleSensoren.Id);

                    List<double> listBarChartWertes = new List<double>();
                    foreach (ReportDataItem temp in gridItemSingleSensoren.MessDaten)
                    {
                        if (temp.RowIndex == SelectedRowIndex && temp.ColumnIndex == SelectedColumnIndex)
                        {
                            Brush borderViewBackgroundBrush;

                            // The axis title is taken only once per rebuild, from the first
                            // matching sensor, in the measurement system currently in use.
                            if (string.IsNullOrEmpty(YAxisTitle))
                            {
                                ESystemMeasurement system = AppDataContext.MainViewModel.CurrentUsedMeasurementSystem;
                                YAxisTitle = m.GetFriendlySeriesNameByGivenSensor(system);
                            }
                            GetHistorySingleBorderView(customView, project, reportCharge, SelectedRowIndex, SelectedColumnIndex, out borderViewBackgroundBrush, listMessdaten);
                            BarChartDataItem item = new BarChartDataItem()
                            {
                                Category = reportCharge.Name,
                                Value = temp.Value,
                                Color = borderViewBackgroundBrush,
                                Unit = m?.Unit,
                                ChargeName = reportCharge.Name,
                                Id = m.Id,
                                CreationDateTime = reportCharge.CreationDateTime
                            };
                            BarChartDataItems.Add(item);
                        }
                    }
                    // The statistics are computed over listMessdaten, not over the bar values
                    // added above, so they reflect everything added to that list so far during
                    // this rebuild.
                    listMessdaten.ForEach((data) =>
                    {
                        listBarChartWertes.Add(data);
                    });
                    // When nothing is collected, StatisticsSummary stays empty from the reset at
                    // the start of this method.
                    if (listBarChartWertes.Count > 0)
                    {
                        var min = listBarChartWertes.Min();
                        var mean = listBarChartWertes.Average();
                        var max = listBarChartWertes.Max();
                        double stdDeviation = StatisticsExtensions.StandardDeviation(listBarChartWertes);

                        Table statisticagrid = new Table();

                        // Values are shown with two decimals, for example 3.14159 becomes "3.14";
                        // the unit column uses an empty string when the material or its unit is
                        // missing.
                        statisticagrid.SetHeaders(new[] { "      -     ", "      -      ", Resources.strMaterialUnit });
                        statisticagrid.AddRow(new[] { Resources.TextExcelColumnMinimum, string.Format("{0:0.00}", min), AppDataContext.GetNonNullString(m?.Unit) });
                        statisticagrid.AddRow(new[] { Resources.TextExcelColumnMeanValue, string.Format("{0:0.00}", mean), AppDataContext.GetNonNullString(m?.Unit) });
                        statisticagrid.AddRow(new[] { Resources.TextExcelColumnMaximumValue, string.Format("{0:0.00}", max), AppDataContext.GetNonNullString(m?.Unit) });
                        statisticagrid.AddRow(new[] { Resources.TextExcelColumnStandardDeviation, string.Format("{0:0.00}", stdDeviation), AppDataContext.GetNonNullString(m?.Unit) });
                        // The summary starts with the cell label, the material id and the material
                        // variety, followed by a blank line and the rendered table.
                        string statText = GetSelectedCell() + " - [" + AppDataContext.GetNonNullString(m.Id + "") + "] " + AppDataContext.GetNonNullString(m.Sorte) + " - " + Resources.TextExcelColumnStatisticalValues + "\n\n" + statisticagrid.ToString();
                        StatisticsSummary = statText;
                    }
                }
            }
        }

        /// <summary>
        /// Replacing the whole collection raises a change notification, while Clear and Add in
        /// InitializeChartBarItems update the existing collection in place.
        /// </summary>
        public ObservableCollection<BarChartDataItem> BarChartDataItems
        {
            get { return m_barChartDataItems; }
            set { SetProperty(ref m_barChartDataItems, value); }
        }

        public IProjectReport ProjectReport
        {
            get { return m_ProjectReport; }
            set { SetProperty(ref m_ProjectReport, value); }
        }

        /// <summary>
        /// The view model keeps the view so it can place the generated grid into
        /// borderBarChartView.
        /// </summary>
        public RasterMessungBarChartView RasterGridBarChartView { get; }

        public BrarerixDelegateCommand RowColumnSelectionCommand { get; }
        public BrarerixDelegateCommand UnloadedCommand { get; }
        /// <summary>
        /// Zero-based index, filled from the picker by ExecuteSelectionCommand and read by both the
        /// header text and the chart data.
        /// </summary>
        public int SelectedRowIndex { get => m_SelectedRow; set => SetProperty(ref m_SelectedRow, value); }

        public int SelectedColumnIndex { get => _SelectedColumn; set => SetProperty(ref _SelectedColumn, value); }


        public ObservableCollection<RowColumnItem> RowsColumnsItems
        {
            get { return m_RowsColumnsItems; }
            set { SetProperty(ref m_RowsColumnsItems, value); }
        }

        /// <summary>
        /// The service is resolved from the container on first use and cached. The first use is
        /// already inside the constructor, because InitializeChartBarItems reads
        /// CurrentDisplayModel.
        /// </summary>
        private IReportCommonService ReportService
        {
            get
            {
                if (m_reportService == null)
                {
                    m_reportService = DialogIoc.Instance.Resolve<IReportCommonService>();
                }
                return m_reportService;
            }
        }

        /// <summary>
        /// Picker position; set to 0 after a new project report is selected.
        /// </summary>
        public int SelectedIndex { get => _SelectedIndex; set => SetProperty(ref _SelectedIndex, value); }

        /// <summary>
        /// Cleared at the start of each rebuild and set from the first matching sensor.
        /// </summary>
        public string YAxisTitle { get => m_YAxisTitle; set => SetProperty(ref m_YAxisTitle, value); }

        public string BarChartTitle { get => m_BarChartTitle; set => SetProperty(ref m_BarChartTitle, value); }

        public string StatisticsSummary { get => m_StatisticsSummary; set => SetProperty(ref m_StatisticsSummary, value); }

        /// <summary>
        /// Read by the view's load handlers, which is why FillChargeData sets it before any chart
        /// text is built.
        /// </summary>
        public int TextFontSize { get => m_TextFontSize; set => SetProperty(ref m_TextFontSize, value); }

        public System.Windows.FontWeight FontWeight { get => m_FontWeight; set => SetProperty(ref m_FontWeight, value); }

        public double Minimum { get => m_minimum; set => SetProperty(ref m_minimum, value); }

        public double Maximum { get => m_maximum; set => SetProperty(ref m_maximum, value); }
    }
}
