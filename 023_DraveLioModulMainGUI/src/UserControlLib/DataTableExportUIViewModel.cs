/*
 * Supplies the commands behind the measurement-table view: adding sensor values through a resolved
 * service, exporting a grid as CSV, and writing the selected charge to an Excel workbook with
 * ClosedXML. Commands take their enabled state from the selected charge of the current project.
 * The constructor subscribes to property changes on both the main view model and the application,
 * so a SelectedCharge or CurrentProject change re-queries the guards. Export handlers read a
 * DataTable member from the command parameter dynamically and ask for a target path through a save
 * dialog before writing anything.
 */
using System;

using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

using System.Data;

using System.Windows.Forms;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.Interfaces.V1.Ninjects;
using ClosedXML.Excel;
using System.Data.SqlClient;
using DraveLio.Messdaten.Repository;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.Core.Resources;
using DraveLio.Charts.Models.ExcelTableExport;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class DataTableExportUIViewModel : BindableBase, IViewModelBase
    {
        private BrarerixDelegateCommand m_OnAddNewSensorValues;
        private BrarerixDelegateCommand m_OnExportTableAsCsv;
        private BrarerixDelegateCommand m_OnExportTableToExcel;

        public DraveLioProViewModel MainViewModel { get; private set; }

        /// <summary>
        /// Reads through MainViewModel each time, so it throws if MainViewModel is null.
        /// </summary>
        public ABrarerixApplication BrarerixApp { get { return this.MainViewModel.BrarerixApp; } }

        public DataTableExportUIViewModel(DraveLioProViewModel viewM) 
        {
            this.MainViewModel = viewM;

            this.AddNewSensorValuesCommand = new BrarerixDelegateCommand(DoExecuteOnAddNewSensorValues, CanExecuteOnAddNewSensorValues);
            // CSV export reuses the Excel guard, so both export commands are enabled only when the
            // selected charge has CSV data.
            this.ExportTableAsCsvCommand = new BrarerixDelegateCommand(DoExecuteOnExportTableAsCsv, CanExportTableToExcel);
            this.ExportTableToExcelCommand = new BrarerixDelegateCommand(DoExecuteOnExportTableToExcel, CanExportTableToExcel);
            this.ExportAllProjectMeasurementDataCommand = new BrarerixDelegateCommand(ExecuteExportAllProjectMeasurementDataCommand, p => true);

            try
            {
                // Both the main view model and the application raise SelectedCharge and
                // CurrentProject changes, so both are observed. A failure here, such as a missing
                // BrarerixApp, is swallowed, and the commands then never refresh.
                this.MainViewModel.PropertyChanged += ViewModel_PropertyChanged;
                this.MainViewModel.BrarerixApp.PropertyChanged += ViewModel_PropertyChanged;
            }
            catch (Exception)
            {
            }

            // Raising once at the end makes bound controls query each guard against the state
            // present at construction.
            this.RaiseCommandsChanged();
        }

        private void ExecuteExportAllProjectMeasurementDataCommand(object cmdParameter)
        {
        }

        /// <summary>
        /// Enabled when the selected charge has at least one calculated sensor. A missing project,
        /// charge or sensor list yields false, while an exception is logged and yields true,
        /// leaving the command enabled.
        /// </summary>
        private bool CanExecuteOnAddNewSensorValues(object obj)
        {
            try
            {
                bool can = false;

                var charge = this.MainViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
                if (charge != null)
                {
                    // With a null list, Count is a null int? and the lifted comparison with 0 is
                    // false.
                    can = charge?.ListeOfCalculatedSensors?.Count > 0;
                }

                return can;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("on_add_sensors(007CAC40)", ex);
                return true;
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedCharge") || e.PropertyName.Equals("CurrentProject"))
            {
                this.RaiseCommandsChanged();
            }
        }

		/// <summary>
		/// Only the three commands with real guards are refreshed; the all-project command's guard
		/// always returns true.
		/// </summary>
		public void RaiseCommandsChanged()
        {
            AddNewSensorValuesCommand?.RaiseCanExecuteChanged();
            ExportTableAsCsvCommand?.RaiseCanExecuteChanged();
            ExportTableToExcelCommand?.RaiseCanExecuteChanged();
        }

        private bool CanExportTableToExcel(object obj)
        {
            bool bCan = false;

            try
            {
                var charge = MainViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
                // The is { } patterns are non-null tests, so both the charge and its CSV data must
                // exist; an exception is logged and leaves the result false.
                bCan = charge is { } && charge.ChargeFileCsvData is { };
            }
            catch(Exception ex)
            {
                AppDataContext.LogBook.LogEntry("selected_charge(2020(CAC40)", ex);
            }

            return bCan;
        }

        private void DoExecuteOnExportTableAsCsv(object obj)
        {
            // CSV export goes through the grid-based handler below, not through the workbook path.
            this.HandleExportDataTableToExcelFile(obj);
        }

        private async void DoExecuteOnAddNewSensorValues(object obj)
        {
            await DialogIoc.Instance.Resolve<IAddAdditionalSensorValuesService>().DoExecuteOnAddNewSensorValues();
        }

        private void DoExecuteOnExportTableToExcel(object cmdParameter)
        {
            var table = ((dynamic)cmdParameter).DataTable;
            DialogResult result = DialogResult.No;

            var vm = MainViewModel;
            // The charge is taken from the main view model's SelectedCharge, while the guard
            // checks the application's current project.
            var charge = vm.SelectedCharge;
            
            string fileName = ModelUtilities.GetFormattedName(vm.BrarerixApp?.CurrentProject?.Name) + "_" + charge.Name;
            string filter = "xlsx Excel Files|*.xlsx";
            string defaultExt = ".xlsx";

            // The dialog's outcome comes back through the ref argument; nothing is written unless
            // it is OK.
            var saveFileDialog = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(vm, fileName, filter, defaultExt, ref result);

            if (result == DialogResult.OK)
            {
                string filePath = saveFileDialog.FileName;

                var wb = new XLWorkbook();

                var tableData = charge.GetDataTableByUnitSystem();

                tableData.CustomizesDataTableHeader();

                // An empty project or charge name falls back to its GUID, so neither part of the
                // sheet name is left blank.
                var projName = !string.IsNullOrEmpty(vm.CurrentProject.Name) ? vm.CurrentProject.Name : vm.CurrentProject.GUID;
                var chgName = !string.IsNullOrEmpty(charge.Name) ? charge.Name : charge.GUID;
                var tableName = projName + "_" + chgName + " " + Core.Resources.Resources.TextStringLabelData;

                // Define a regular expression for characters not allowed in names.
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"[\\/:*?""<>|\[\]]");

                // Replace matched characters using string replacement. 
                tableName = rx.Replace(tableName, "");
                // Example: project P 1, charge C_2 and a label Data give P 1_C_2 Data, then
                // P1_C_2Data once spaces are removed, then P1-C-2Data.
                tableName = tableName.Replace(" ", "");
                tableName = tableName.Replace("_", "-");


                // The name is cut to 25 characters and then passed through GetMaxLimitedName with
                // 30; ClosedXML takes the DataTable's TableName as the worksheet name, and Excel
                // allows at most 31 characters there.
                if (tableName.Length >= 25)
                {
                    tableName = tableName.Substring(0, 25);
                }

                tableName = AppDataContext.Utilities.GetMaxLimitedName(tableName, 30);
                tableData.TableName = tableName;

                // Add a DataTable as a worksheet
                var measSheet = wb.Worksheets.Add(tableData);
                // Applies the built-in number format with id 2 to the style of the whole
                // measurement sheet.
                measSheet.Style.NumberFormat.NumberFormatId = 2;

                var statsData = charge.DatatableStatistics;
                // Add a DataTable as a worksheet
                var statsSheet = wb.Worksheets.Add(statsData);

                // The materials and abbreviation tables are derived from the customized
                // measurement table rather than from the charge directly.
                var matsData = BrarerixCharge.GetDataTableBrarerixMaterials(tableData);
                // Add a DataTable as a worksheet
                var matsSheet = wb.Worksheets.Add(matsData);
                var abbrTable = BrarerixCharge.GetDataTableOfAbbreviatedTerms(tableData);
                // Add a DataTable as a worksheet
                var abbrSheet = wb.Worksheets.Add(abbrTable);

                // Every sheet's columns and rows are sized to their contents before saving.
                foreach (var ws in wb.Worksheets)
                {
                    ws.Columns().AdjustToContents();
                    ws.Rows().AdjustToContents();
                }

                // Save errors are not caught here and leave the status and message steps below
                // unrun.
                wb.SaveAs(filePath);

                string exportingMeasDataCaption = Core.Resources.Resources.TextExportingMeasurementDataTable;

                // The saved path is shown both in the status bar and in an information message
                // box.
                string message = string.Format(Core.Resources.Resources.TextCustomExportMessage, filePath);
                this.MainViewModel.TextStatusBarMessage = message;

                MessageBoxExit.ShowWarning(exportingMeasDataCaption, DialogViewsState.MainWindow, message, "", System.Windows.MessageBoxImage.Asterisk, false, System.Windows.MessageBoxOptions.None);
            }
        }

        /// <summary>
        /// Returns without action when no charge is selected. The path is asked for only when the
        /// parameter's DataTable member is a WPF DataGrid; ExcelTableExport then writes that grid
        /// to the chosen .csv file.
        /// </summary>
        private void HandleExportDataTableToExcelFile(object cmdParameter)
        {
            var charge = this.MainViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;

            if(charge == null)
            {
                return;
            }

            // The parameter must expose a DataTable member at run time, or the dynamic access
            // throws.
            var table = ((dynamic)cmdParameter).DataTable;
            var dataGrid = table as System.Windows.Controls.DataGrid;

            DialogResult result = DialogResult.No;

            string fileName = ModelUtilities.GetFormattedName(this.MainViewModel?.BrarerixApp?.CurrentProject?.Name) + "_" + charge?.Name;

            if (dataGrid != null)
            {
                string filter = "Csv Files|*.csv";
                string defaultExt = ".csv";

                SaveFileDialog saveFileDialog = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(this.MainViewModel, fileName, filter, defaultExt, ref result);

                if (result == DialogResult.OK)
                {
                    new DraveLio.Charts.Models.ExcelTableExport.ExcelTableExport()
                    {
                        Filename = saveFileDialog.FileName

                    }.ExportDataGridToFile(dataGrid);
                }
            }
        }

        #region ViewModelProperties

        /// <summary>
        /// Setters raise change notification so bindings pick up a replaced command.
        /// </summary>
        public BrarerixDelegateCommand ExportTableToExcelCommand
        {
            get { return this.m_OnExportTableToExcel; }
            set { this.m_OnExportTableToExcel = value; OnNotifyPropertyChanged("ExportTableToExcelCommand"); }
        }

        public BrarerixDelegateCommand ExportAllProjectMeasurementDataCommand
        {
            get;
        }

        public BrarerixDelegateCommand ExportTableAsCsvCommand
        {
            get { return this.m_OnExportTableAsCsv; }
            set { this.m_OnExportTableAsCsv = value; OnNotifyPropertyChanged("ExportTableAsCsvCommand"); }
        }

        public BrarerixDelegateCommand AddNewSensorValuesCommand
        {
            get { return this.m_OnAddNewSensorValues; }
            set { this.m_OnAddNewSensorValues = value; OnNotifyPropertyChanged("AddNewSensorValuesCommand"); }
        }

        #endregion
    }
}
