/*
 * Fills Telerik RadGridView controls from a charge's DataTables: its statistics table and, for
 * grouped or total-dose measurements, its measurement table. Public entry points set grid styles
 * and properties, rebuild the grid's columns from the table's DataColumns, and bind ItemsSource to
 * a DataView of that table. Column building picks header text, tooltip, visibility, editability,
 * width and number format from each column name. It also rewrites alternated column captions with
 * the distinct values of their source column. Exceptions are logged through BrarerixLogger, not
 * rethrown.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;


namespace DraveLio.Core.UserControls.Library.Utilities
{
    /// <summary>
    /// Auxiliary class for displaying the measurement data and statistics of a charge in grid views
    /// </summary>
    public class TelerikBrarerixChartUtilities
    {
        /// <summary>
        /// Set while DoPlotChargeAsDataTable runs; it belongs to the instance, so separate
        /// TelerikBrarerixChartUtilities objects do not block each other.
        /// </summary>
        private bool IsMeasurementDataLoading;
        /// <summary>
        /// With statistics enabled in the app settings, this styles the grid, rebuilds its columns
        /// and binds the statistics table; otherwise it collapses the grid. A null charge gives a
        /// null table. The measurement column build then throws on it, and the exception is logged
        /// with ItemsSource and Visibility left unchanged.
        /// </summary>
        public void DoExecuteDisplayedChargeStatistics(DraveLioProViewModel viewModel, ABrarerixCharge selectedCharge,
            RadGridView radGridViewStatistics)
        {
            try
            {
                if (viewModel.BrarerixApp.EnableDisplayStatistics)
                {
                    radGridViewStatistics.ColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);
                    radGridViewStatistics.ShowGroupPanel = false;
                    radGridViewStatistics.IsFilteringAllowed = false;

                    var dataTableChargeStat = selectedCharge?.DatatableStatistics;
                    SetDataGridViewStyles(radGridViewStatistics);
                    SetMainDataGridViewProperties(radGridViewStatistics);
                    // Builds statistics columns only if the grid already has columns; the next
                    // call clears and rebuilds them from the same table, so its rules decide the
                    // final columns.
                    AddColumnsAndBindingToDataStatisticsGridView(radGridViewStatistics, dataTableChargeStat);
                    AddColumnsAndBindingToMeasurementDataGridView(radGridViewStatistics, dataTableChargeStat,
                        viewModel.CurrentProject, selectedCharge);
                    if (dataTableChargeStat != null)
                    {
                        var dataView = dataTableChargeStat.AsDataView();
                        radGridViewStatistics.ItemsSource = null;
                        radGridViewStatistics.ItemsSource = dataView;
                    }

                    radGridViewStatistics.Visibility = Visibility.Visible;
                }
                else
                {
                    radGridViewStatistics.Visibility = Visibility.Collapsed;
                }
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DoExecuteOnDisplayedChargeStatistics(1)", ex, "");
            }
        }

        /// <summary>
        /// Fills the statistics grid view with the statistics of the selected charge.
        /// </summary>
        /// <param name="viewModel">The viewModel of the main windows.</param>
        /// <param name="selectedCharge">The charge whose statistics are displayed.</param>
        /// <param name="radGridViewStatistics">The statistics grid view.</param>
        /// <param name="isEnableDisplayStatistics">Whether the statistics are displayed.</param>
        public void DoExecuteOnRadGridViewStatistics(DraveLioProViewModel viewModel, ABrarerixCharge selectedCharge,
            RadGridView radGridViewStatistics,
            bool isEnableDisplayStatistics)
        {
            var settingsBrarerixApp = viewModel.BrarerixApp;

            // Handled before the try: a null charge binds an empty view and keeps the existing
            // columns.
            if (selectedCharge == null)
            {
                radGridViewStatistics.ItemsSource = new DataTable().AsDataView();
                return;
            }

            try
            {
                // When false, the grid is left as it was.
                if (isEnableDisplayStatistics)
                {
                    radGridViewStatistics.ColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);
                    // A charge without a statistics table gets an empty DataTable, so the column
                    // build receives a non-null table.
                    var dataTableChargeStat = selectedCharge?.DatatableStatistics ?? new DataTable();
                    DataTable dataTableMeasuringData = dataTableChargeStat;

                    SetDataGridViewStyles(radGridViewStatistics);
                    SetMainDataGridViewProperties(radGridViewStatistics);
                    AddColumnsAndBindingToMeasurementDataGridView(radGridViewStatistics, dataTableMeasuringData,
                        viewModel.CurrentProject, selectedCharge);
                    var dataView = dataTableMeasuringData.AsDataView();

                    radGridViewStatistics.ItemsSource = dataView;
                }
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DoExecuteOnDisplayedChargeStatistics(1)", ex, "");
            }
        }

        static DispatcherTimer m_TimerDataTableStatistics = new DispatcherTimer();
        static DispatcherTimer m_TimerMainDataGrid = new DispatcherTimer();

        public void DoPlotChargeAsDataTable(RadGridView radGridView, DraveLioProViewModel viewModel)

        {
            // Returns at once while a call on this instance is in progress, so a nested call does
            // nothing.
            if (IsMeasurementDataLoading)
            {
                return;
            }

            IsMeasurementDataLoading = true;
            try
            {
                DoPlotChargeAsDataTableFcn(radGridView, viewModel);
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DoPlotChargeAsDataTable(1)", ex, "");
                // Reset after a failure as well, so one failed load does not block later calls.
                IsMeasurementDataLoading = false;
            }

            IsMeasurementDataLoading = false;
        }

        /// <summary>
        /// Case-sensitive prefix test: "alternated_X" matches, "Alternated_X" does not.
        /// </summary>
        private static bool ContainsAlternatedColumnsName(DataColumn column)
        {
            return column.ColumnName.StartsWith("alternated_");
        }

        /// <summary>
        /// Main Grid Statistics
        /// </summary>
        private void AddColumnsAndBindingToDataStatisticsGridView(RadGridView dataGridView, DataTable datatable)
        {
            if (datatable == null)
            {
                return;
            }

            if (dataGridView.Columns.Count == 0)
            {
                return;
            }

            dataGridView.Columns.Clear();

            dataGridView.AutoGenerateColumns = false;
            dataGridView.ColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);

            int tagPos = 0;
            foreach (DataColumn col in datatable.Columns)
            {
                var column = new GridViewDataColumn
                {
                    Header = col.Caption,
                    DataMemberBinding = new Binding(col.ColumnName),
                    IsSortable = false
                };
                ++tagPos;
                dataGridView.Columns.Add(column);
            }
        }


        /// <summary>
        /// Clears and rebuilds every grid column from the table; callers run it after any other
        /// column build, so its result is what the grid shows.
        /// </summary>
        private void AddColumnsAndBindingToMeasurementDataGridView(RadGridView radDataGridView,
            DataTable datatable, ABrarerixProject project,
            ABrarerixCharge selectedCharge)
        {
            try
            {
                // For ABlueSeriesProject the creationDate column is dropped before columns are
                // built.
                if ((project is ABlueSeriesProject))
                {
                    datatable.RemoveDataTableColumnByName("creationDate");
                }
            }
            catch (System.Exception)
            {
                // creationDate column is not found
            }

            radDataGridView.Columns.Clear();

            radDataGridView.AutoGenerateColumns = false;
            radDataGridView.ColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);
            List<int> materialIdsInAlternatedMode = ChargeUtils.GetListAlternatedMaterialIds(datatable);

            foreach (DataColumn col in datatable.Columns)
            {
                // Caption before any rewrite below; it becomes the header tooltip, while the
                // header text takes the rewritten caption.
                string columnIndex = col.Caption;
                TextBlock textBlock = new TextBlock();
                textBlock.VerticalAlignment = VerticalAlignment.Stretch;
                textBlock.HorizontalAlignment = HorizontalAlignment.Stretch;

                BrarerixMaterial mat = null;

                ChargeCsvData.GetMaterialNameFromMatId(col, out mat);
                var column = new GridViewDataColumn
                {
                    Header = textBlock,
                    IsReadOnly = true,
                    IsVisible = true,
                    IsFilterable = true,
                    DataMemberBinding = new Binding(col.ColumnName),
                    IsSortable = false
                };

                if (ChargeUtils.MatchAlternatedRowsValue(col))
                {
                    // The values come from the column with the same name minus the prefix, e.g.
                    // "alternated_X" reads column "X".
                    var columnName = col.ColumnName.Replace("alternated_", "");
                    List<int> distinctNames = new List<int>();
                    for (int row = 0; row < datatable.Rows.Count; row++)
                    {
                        // The cast unboxes, so each cell must hold a float; a double, an int or
                        // DBNull throws InvalidCastException and ends the column build. The int
                        // cast truncates, so 2.7 counts as 2.
                        var cvalue = (float)datatable.Rows[row][columnName];
                        distinctNames.Add((int) cvalue);
                    }

                    var cat = distinctNames.Select(elem => elem).Distinct();
                    // Example: values 2.0, 3.0, 2.0 give the distinct ints 2 and 3 and the text
                    // "[2,3]", so a caption "X []" becomes "X [2,3]"; with no rows the text is
                    // "[]" and the caption is unchanged.
                    var comma = string.Join(",", cat.ToArray());
                    comma = "[" + comma + "]";
                    var caption = col.Caption;
                    caption = caption.Replace("[]", comma);
                    // Written back to the DataColumn, so a later rebuild from the same table finds
                    // no "[]" and keeps the first result.
                    col.Caption = caption;

                    // A column MatchAlternatedRowsValue accepts that lacks the "alternated_"
                    // prefix is hidden, and hidden columns are never added below.
                    if (!ContainsAlternatedColumnsName(col))
                    {
                        column.IsVisible = false;
                    }
                }
                else
                {
                    // mat is null for columns that are not material columns, and this line then
                    // yields false; the value is not used.
                    bool matall = (mat != null && materialIdsInAlternatedMode.Contains(mat.Id));
                }

                column.IsFilterable = true;
                column.IsSortable = false;

                textBlock.ToolTip = columnIndex;

                // Only the first matching prefix sets the tooltip; other columns keep the caption
                // from columnIndex.
                if (col.ColumnName.StartsWith("creationDate"))
                {
                    textBlock.ToolTip = DraveLio.Core.Resources.Resources.TextDataGridColumnHeaderDateTime;
                }
                else if (col.ColumnName.StartsWith("sensorIDL"))
                {
                    textBlock.ToolTip = DraveLio.Core.Resources.Resources.TextExcelAbbColSensorLeftIdentifier;
                }
                else if (col.ColumnName.StartsWith("sensorIDR"))
                {
                    textBlock.ToolTip = DraveLio.Core.Resources.Resources.TextExcelAbbColSensorRightIdentifier;
                }
                else if (col.ColumnName.StartsWith("MessWertComment"))
                {
                    textBlock.ToolTip = DraveLio.Core.Resources.Resources.TextMesswertComment;
                }


                // Exact name match, so only this column becomes editable; all others stay
                // read-only.
                if (col.ColumnName.Equals("MessWertComment"))
                {
                    column.Name = "MessWertComment";
                    column.IsReadOnly = false;
                    //Set what will be sent back.
                    column.Tag = new PairProjectCharge() {Project = project, Charge = selectedCharge};
                }

                if (col.ColumnName.Equals("creationDate"))
                {
                    column.IsSortable = true;
                    column.IsFilterable = true;
                    // Hides creationDate for Blue series projects in case the removal at the top
                    // left it in the table.
                    if (project is ABlueSeriesProject)
                    {
                        column.IsVisible = false;
                    }
                }

                if (col.ColumnName.Equals("creationDate"))
                {
                    // Customize first column to display the whole date
                    column.Width = new GridViewLength(1, GridViewLengthUnitType.Star);
                }

                // The column named columnIndex sizes to its content instead of sharing the star
                // width.
                if ((col.ColumnName.Equals("columnIndex")))
                {
                    column.Width = new GridViewLength(1, GridViewLengthUnitType.Auto);
                }

                textBlock.Text = col.Caption;
                if (mat != null)
                {
                    // Columns named matID... that map to a material become float columns formatted
                    // with the material's bin label for the global axis settings.
                    if ((col.ColumnName.StartsWith("matID")))
                    {
                        column.DataType = typeof(float);

                        column.DataFormatString = mat.GetBinLabelFormatted(AppDataContext.BrarerixApp.AppAxisGlobalSettings);
                    }
                }


                // Hidden columns are left out of the grid entirely, not added as invisible
                // columns.
                if (column.IsVisible)
                {
                    radDataGridView.Columns.Add(column);
                }
            }
        }


        /// <summary>
        /// Binds the measurement table of a grouped-data or total-dose charge with CSV data and
        /// returns. A null charge, one without CSV data, or one in another mode than RuntimeData
        /// gets an empty view and keeps the old columns. A RuntimeData charge with CSV data leaves
        /// the grid untouched.
        /// </summary>
        private void DoPlotChargeAsDataTableFcn(RadGridView MainDataGrid, DraveLioProViewModel viewModel)
        {
            MainDataGrid.ColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);
            // The charge comes from viewModel.BrarerixApp.CurrentProject, while the column build
            // receives viewModel.CurrentProject.
            var charge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;

            // Set When Mesmode is GroupData.
            if (charge?.ChargeFileCsvData != null)
                if (charge.MessModus == EMeasMode.GroupedData
                    || charge.MessModus == EMeasMode.TotalDose)
                {
                    SetDataGridViewStyles(MainDataGrid);
                    var dataTableGrouped = charge.GetDataTableByUnitSystem(null);

                    dataTableGrouped.TableName = "CSVFILENAME";
                    AddColumnsAndBindingToMeasurementDataGridView(MainDataGrid, dataTableGrouped,
                        viewModel.CurrentProject, charge);

                    SetMainDataGridViewProperties(MainDataGrid);
                    MainDataGrid.Margin = new Thickness(0);

                    var dataView = dataTableGrouped.AsDataView();

                    MainDataGrid.ItemsSource = null;
                    MainDataGrid.ItemsSource = dataView;
                    return;
                }

            // Otherwise, unless the online data is displayed, show an empty table.
            if (charge?.ChargeFileCsvData == null || charge.MessModus != EMeasMode.RuntimeData)
            {
                var dataViewVoid = new DataTable().AsDataView();
                MainDataGrid.Margin = new Thickness(0);

                MainDataGrid.ItemsSource = null;
                MainDataGrid.ItemsSource = dataViewVoid;
            }
        }


        /// <summary>
        /// Only makes the grid visible; any exception is logged.
        /// </summary>
        private void initializeFirstColumn(RadGridView dataGridStats)
        {
            try
            {
                dataGridStats.Visibility = Visibility.Visible;
             
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("initializeFirstColumn(1)", ex, "");
            }
        }

        private void MainDataGrid_DataLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns grid-level sorting off, but every caller here then runs
        /// SetMainDataGridViewProperties, which turns CanUserSortColumns back on; column IsSortable
        /// still keeps all but creationDate unsortable.
        /// </summary>
        private void SetDataGridViewStyles(RadGridView dtGrid)
        {
            dtGrid.CanUserInsertRows = false;
            dtGrid.CanUserSortColumns = false;
            dtGrid.CanUserDeleteRows = false;
            dtGrid.RowDetailsVisibilityMode = GridViewRowDetailsVisibilityMode.Visible;
            dtGrid.Foreground = Brushes.Black;


            dtGrid.Foreground = Brushes.Black;
            dtGrid.AutoGenerateColumns = false;
            dtGrid.CanUserReorderColumns = false;
            dtGrid.ShowColumnHeaders = true;

        }

        /// <summary>
        /// Counterpart of SetMainDataGridViewProperties for a plain WPF DataGrid, which also sets
        /// RowBackground.
        /// </summary>
        private void SetMainDataGridProperties(DataGrid datagrid)
        {
            datagrid.CanUserSortColumns = true;
            datagrid.Background = Brushes.White;
            datagrid.FontWeight = FontWeights.Medium;
            datagrid.FontSize = 12;
            // With AlternationCount 2, every second row uses the RGB(240, 240, 238) brush and the
            // rest white.
            datagrid.AlternationCount = 2;
            datagrid.AlternatingRowBackground = new SolidColorBrush(Color.FromRgb(240, 240, 238));
            datagrid.RowBackground = Brushes.White;

            datagrid.BorderThickness = new Thickness(0.5);
            datagrid.BorderBrush = Brushes.Green;
        }
        private void SetMainDataGridViewProperties(RadGridView datagrid)
        {
            datagrid.CanUserSortColumns = true;
            datagrid.Background = Brushes.White;
            datagrid.FontWeight = FontWeights.Medium;
            datagrid.FontSize = 12;
            // Every second row uses the RGB(240, 240, 238) brush.
            datagrid.AlternationCount = 2;
            datagrid.AlternateRowBackground = new SolidColorBrush(Color.FromRgb(240, 240, 238));

            datagrid.BorderThickness = new Thickness(0.5);
            datagrid.BorderBrush = Brushes.Green;
        }
    }
}
