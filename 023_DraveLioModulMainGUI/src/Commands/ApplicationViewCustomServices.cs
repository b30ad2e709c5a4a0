/*
 * Provides the main window's application services: changing the UI language with a restart,
 * screenshots, printing and the about dialog, exporting charge measurement data and histograms to
 * Excel workbooks through ClosedXML, checking for and installing software updates, and raising
 * device date-time synchronisation events. Most members resolve the main view model from DialogIoc
 * at call time instead of holding it. The Excel exports drive the live UI: they select each charge
 * and switch tabs so the views render before data or a chart image is captured, then restore the
 * earlier selection by GUID. Updates run InstallUpdateSyncWithInfoAsync, then
 * OnInstallFSyncInfoAsync, then HandleUpdateDraveLioPro, each behind its own busy flag; without a
 * network deployment a downloaded change log is compared instead, and manual checks also fetch a
 * mandatory message.
 */
#nullable disable
using ClosedXML.Excel;
using DraveLio.BarCharts.Utilities;
using DraveLio.Charts.Models.Utils;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.ViewsServices;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Utilities;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.Modul.MainGUI.Properties;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using form = System.Windows.Forms;
using gannlibs = DraveLio.Core.UserControls.Library;
using rsrc = DraveLio.Core.Resources;
using Application = System.Windows.Application;
using Control = System.Windows.Controls.Control;
using ContentControl = System.Windows.Controls.ContentControl;
using MessageBox = System.Windows.MessageBox;
using TabControl = System.Windows.Controls.TabControl;
using TabItem = System.Windows.Controls.TabItem;
using UIAppSettings = DraveLio.Core.UserControls.Library.UIAppSettings;
namespace DraveLio.Modul.MainGUI.Commands
{
	/// <summary>
	/// Holds only the archive service and a few reentrancy flags as state; the view model, tab
	/// service and windows are looked up on every call, so they always reflect the current
	/// DialogIoc registrations.
	/// </summary>
	public class ApplicationViewCustomServices : IBrarerixApplicationServices
	{
		/// <summary>
		/// Reentrancy guard for OnCheckOffLineNewSoftwareAvailable: set before the change-log
		/// download and cleared after the result is shown, so a second call made in between returns
		/// at once.
		/// </summary>
		internal bool IsTaskStarted;

		/// <summary>
		/// Guard for SerializeBrarerixApp; an overlapping call is dropped, not queued, and the flag
		/// is cleared after the serialization attempt whether or not it threw.
		/// </summary>
		private bool _isloading;

		/// <summary>
		/// Guard for InstallUpdateSyncWithInfoAsync; HandleUpdateDraveLioPro also clears it on its
		/// early exits so a later check can start.
		/// </summary>
		private bool _isUpdateTaskStarted;

		// The program's config file (appSettings "DownloadLogsBaseUri") can point the notice and
		// change-log downloads at another server.
		private static readonly string DownloadLogsBaseUri = System.Configuration.ConfigurationManager.AppSettings["DownloadLogsBaseUri"] ?? "https://download-ota.vendor.example/logs/";
		/// <summary>
		/// Raised by OnExecuteDisplayMessage only after the user confirms the synchronisation
		/// dialog with OK; the subscriber performs the actual device clock change.
		/// </summary>
		public event EventHandler<DeviceDateTimeSynchronisationRequestedEventArgs> DeviceDateTimeSynchronisatoinRequested;

		/// <summary>
		/// Raised by PublishHydrometteCh17DateTimeSynchronized with the device whose clock was set.
		/// </summary>
		public event EventHandler<DeviceDateTimeSynchronizedEventArgs> DeviceDateTimeSynchronized;

		public IBrarerixAppArchiveService ArchiveService { get; }

		/// <summary>
		/// Resolved anew on each access, so callers always get the currently registered service.
		/// </summary>
		public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

		/// <summary>
		/// Null when the registered IDraveLioProViewModel is not a DraveLioProViewModel; several
		/// callers use it without a null check.
		/// </summary>
		public DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

		/// <summary>
		/// Set only by a successful GetDraveLioProSoftwareUpdatesInfoAsync check; a failed or
		/// skipped check leaves the previous value in place.
		/// </summary>
		public DraveLioCheckInfo UpdateCheckInformation { get; private set; }

		public ApplicationViewCustomServices(IBrarerixAppArchiveService appArchiveService)
		{
			ArchiveService = appArchiveService;
		}

		/// <summary>
		/// Runs the WMI driver query on the thread pool so enumerating all signed drivers does not
		/// block the UI thread.
		/// </summary>
		public Task<bool> AreCH17DeviceDriversAlreadyInstalledAsync()
		{
			return Task.Run(() => AreDriversInstalled());
		}

		/// <summary>
		/// Shows the language picker as a modal window and reads the choice back from the window's
		/// Tag; the picker control reaches its host window through its own Tag. Only a confirmed
		/// language followed by OK in the restart warning changes the language and restarts the
		/// program.
		/// </summary>
		public async Task ChangeApplicatonLanguageAsync()
		{
			DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
			UIAppSettings.SettingAppLanguage languageSetting = new UIAppSettings.SettingAppLanguage();
			languageSetting.DataContext = MainViewModel;
			Window settingsAppLanguageWindow = new Window
			{
				MinWidth = 460.0,
				MinHeight = 195.0,
				MaxWidth = 500.0,
				MaxHeight = 250.0,
				Visibility = Visibility.Collapsed,
				Icon = IconHelper.ToImageSource(Properties.Resources.gannico),
				DataContext = MainViewModel,
				Content = languageSetting
			};
			// Lets the picker control find and close its host window and replace the window's Tag
			// with the chosen language.
			languageSetting.Tag = settingsAppLanguageWindow;
			settingsAppLanguageWindow.Title = rsrc.Resources.TextDescriptionAppCurrentLanguage;
			settingsAppLanguageWindow.Owner = DialogViewsState.MainWindow;
			settingsAppLanguageWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			// ShowDialog blocks until the window closes; a null result, from closing the window,
			// counts as false through GetValueOrDefault.
			bool? dialogResult = settingsAppLanguageWindow.ShowDialog();
			if (dialogResult.GetValueOrDefault())
			{
				settingsAppLanguageWindow.Close();
				// The picker stores a BrarerixLanguage in the window's Tag; anything else there,
				// such as the window itself, means no language was picked and nothing changes.
				BrarerixLanguage brarerixLanguage = settingsAppLanguageWindow.Tag as BrarerixLanguage;
				if (brarerixLanguage == null)
				{
					return;
				}
				string title = rsrc.Resources.TextMessageBoxTitleRestartApplication;
				string caption = rsrc.Resources.TextChangeAppCurrentLanguage;
				MessageBoxResult messageBoxResult = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, caption, "", MessageBoxImage.Exclamation, true, MessageBoxOptions.None);
				// The chosen language id is what gets passed to the restart.
				string languageId = brarerixLanguage.LanguageID;
				// Cancel in the restart warning keeps the current language; only OK stores it on
				// the view model and restarts with it.
				if (messageBoxResult == MessageBoxResult.OK)
				{
					MainViewModel.CurrentAppLanguage = brarerixLanguage;
					await RestartCurrentApplicationAsync(languageId);
				}
			}
			else
			{
				settingsAppLanguageWindow.Close();
			}
			DialogViewsState.DisableRadBusyIndicator();
		}

		/// <summary>
		/// Runs the language dialog and afterwards copies the view model's current language id into
		/// the user settings through SetCurrentCulture.
		/// </summary>
		public async Task ChangeCurrentDialogAppLanguageAsync()
		{
			_ = MainViewModel.VMProjectMainUI;
			await ChangeApplicatonLanguageAsync();
			SetCurrentCulture();
		}

		/// <summary>
		/// Failures while copying the main window content to the clipboard are logged and
		/// swallowed.
		/// </summary>
		public void CopyWindowScreenShotToClipBoard()
		{
			try
			{
				Window mainViewWindow = DialogViewsState.MainWindow;
				RibbonBarCommandsHelper.CopyCurrentControlContentToClipBoard(MainViewModel, mainViewWindow);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("creenShotToClipBoard(1)", ex);
			}
		}

		/// <summary>
		/// The view model is resolved on the calling thread; only the deserialization itself runs
		/// on the thread pool.
		/// </summary>
		public Task DeserializeCurrentAppStatesAsync()
		{
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			return Task.Run(delegate
			{
				vm.BrarerixApp.DeserializeBrarerixAppStates();
			});
		}

		/// <summary>
		/// Switches the busy indicator off and on again to restart it, then executes the project
		/// tree's selection command with the charge, which updates the displayed charge; exceptions
		/// are logged.
		/// </summary>
		public void DisplayCurrentSelectedCharge(IBrarerixCharge charge)
		{
			DraveLioProViewModel mainViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			DialogViewsState.DisableRadBusyIndicator();
			DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
			try
			{
				if (mainViewModel?.CurrentProject != null && mainViewModel != null && mainViewModel.CurrentProject.SeriesType == EChartSeriesType.LogGraphSerie)
				{
					DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
				}
				mainViewModel?.VMProjectMainUI?.OnTreeViewSelectionChanged.Execute(charge);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry(" TreeviewBrarerixProject(15-03-2019)", ex);
			}
		}

		public void DoWindowScreenShot()
		{
			try
			{
				RibbonBarCommandsHelper.DoScreenShotOfCurrentApplicationView(MainViewModel);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DoExecuteOnWindowScreenShot(1)", ex);
			}
		}

		/// <summary>
		/// Exports histograms of every charge of the project into one workbook, two sheets per
		/// charge, by selecting each charge in turn and calling
		/// OnExecuteExportHistogramMeasurementData. A failing charge is logged and the loop moves
		/// on; the workbook is saved once at the end, the earlier charge is reselected and the bar
		/// chart tab is shown.
		/// </summary>
		public async Task ExportAllProjectJHistogramDataAsync(IBrarerixProject project, string fileName)
		{
			ABrarerixProject selectedProject = project as ABrarerixProject;
			// Remembered before the loop because the loop changes the selected charge on each
			// pass.
			string chargeGuid = selectedProject?.SelectedCharge?.GUID;
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			XLWorkbook workbook = new XLWorkbook();
			IBrarerixApplicationServices serviceView = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
			// Returns before any file is written when the project is not an ABrarerixProject.
			if (selectedProject == null)
			{
				return;
			}
			foreach (ABrarerixCharge charge in selectedProject.Charges)
			{
				try
				{
					// The export helper reads the charge from the view model's current project and
					// renders the bar chart of the selected charge, so selecting it first is
					// required.
					selectedProject?.SetCurrentChargeAsSelected(charge);
					await OnExecuteExportHistogramMeasurementData(fileName, project, charge, workbook);
				}
				catch (Exception ex2)
				{
					BrarerixLogger.LogBook.LogEntry("OnExecuteExportHistogram(1)", ex2);
				}
			}
			// Saved even if every charge failed, in which case the file holds only the sheets that
			// were added.
			workbook.SaveAs(fileName);
			selectedProject?.SetChargeAsSelectedByGuid(chargeGuid);
			serviceView.SetTabItemAsSelectedByCloseableType(EDataDisplayMode.BarChartView);
			string currentLanguageTitle = rsrc.Resources.TextExportingMeasurementDataTable;
			string currentLanguage = string.Format(rsrc.Resources.TextCustomExportMessage, fileName);
			vm.TextStatusBarMessage = currentLanguage;
			MessageBoxExit.ShowWarning(currentLanguageTitle, DialogViewsState.MainWindow, currentLanguage);
		}

		/// <summary>
		/// Asks for an xlsx file name, then writes one sheet per charge: grid-mode charges through
		/// ExportGridMeasurementData, all others as a DataTable sheet with material number formats
		/// and a metadata block. Charges in mode NotValid are skipped. The previously selected
		/// charge is restored afterwards.
		/// </summary>
		public async Task ExportAllProjectMeasurementDataAsync(BrarerixAppAxisSettings axisSetting, IBrarerixProject project)
		{
			DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			string chargeGuid = viewModel?.CurrentProject?.SelectedCharge?.GUID;
			DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
			// Passed by ref; it becomes OK only when the user confirms the save dialog, otherwise
			// nothing is exported.
			form.DialogResult dresults = form.DialogResult.No;
			_ = viewModel?.BrarerixApp?.ActualProjectViewModus;
			// Suggested file name, for example project "P1" gives "P1_" followed by the localized
			// measurement-data header.
			string fileNameExtension = string.Concat(viewModel?.BrarerixApp?.CurrentProject?.Name, "_", rsrc.Resources.TextHeaderMeasurementData);
			string fileFilter = "xlsx Excel Files|*.xlsx";
			string fileExt = ".xlsx";
			form.SaveFileDialog saveFileDialogUI = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(viewModel, fileNameExtension, fileFilter, fileExt, ref dresults);
			if (dresults == form.DialogResult.OK)
			{
				string fileName = saveFileDialogUI.FileName;
				IXLWorksheet workSheetNew = null;
				int? chargesCount = viewModel?.CurrentProject?.Charges?.Count;
				if (chargesCount.HasValue)
				{
					viewModel.ProgressBarMaximum = chargesCount.Value;
				}
				int indexProgress = 0;
				ObservableCollection<ABrarerixCharge> collection = viewModel?.CurrentProject?.Charges;
				if (collection == null)
				{
					return;
				}
				XLWorkbook xlWorkBook = new XLWorkbook();
				foreach (ABrarerixCharge charge in collection)
				{
					// The counter advances before the NotValid check, so skipped charges still
					// move the progress bar; it runs from 1 up to the charge count.
					viewModel.ProgressBarValue = ++indexProgress;
					DialogViewsState.EnableRadBusyIndicator(isIndeterminate: false);
					if (charge.MessModus == EMeasMode.NotValid)
					{
						continue;
					}
					if (charge.IsDataGridModeDisplayMode())
					{
						ExportGridMeasurementData(project, charge, xlWorkBook);
					}
					else
					{
						// Non-grid charges are switched to data-grid display, the grid tab is
						// selected, listeners are notified and the charge is selected before its
						// unit-converted DataTable is read.
						viewModel?.CurrentProject?.SetDisplayModeForAllCharges(EDataDisplayMode.DataGridView);
						SetTabItemAsSelectedByCloseableType(EDataDisplayMode.DataGridView);
						AppDataContext.Events.PublishChargesDetailsDisplayModeChanged();
						viewModel?.CurrentProject?.SetCurrentChargeAsSelected(charge);
						DataTable dataTable = charge.GetDataTableByUnitSystem(viewModel?.CurrentProject);
						charge.MakeDistinctDataTableColumns(dataTable);
						string workSheetName = project?.Name + "_" + charge?.Name;
						// Log and graph projects use the project GUID instead of the project name
						// at the start of the sheet name.
						if (project.GetType() == typeof(BrarerixLogProject) || project.GetType() == typeof(BrarerixGraphProject))
						{
							workSheetName = project?.GUID + "_" + charge?.Name;
						}
						// The name is cut to 30 characters and stripped of characters Excel does
						// not allow in sheet names; Excel accepts at most 31.
						workSheetName = AppDataContext.Utils.GetMaxLimitedName(workSheetName, 30);
						workSheetName = AppDataContext.RemoveWorkSheetCharacters(workSheetName);
						dataTable.TableName = workSheetName;
						bool isWorksheetExisting = false;
						// Exact, case-sensitive comparison against the sheets already added for
						// earlier charges.
						foreach (IXLWorksheet worksheets in xlWorkBook.Worksheets)
						{
							if (worksheets.Name.Equals(workSheetName))
							{
								isWorksheetExisting = true;
								break;
							}
						}
						if (isWorksheetExisting)
						{
							// When a sheet with the same name already exists, a numbered name is
							// used so every charge gets its own sheet.
							workSheetName = GetUniqueWorkSheetName(xlWorkBook, workSheetName);
							dataTable.TableName = workSheetName;
						}
						// ClosedXML writes the DataTable as a table starting at A1 with column
						// headers in row 1 and data from row 2.
						workSheetNew = xlWorkBook.Worksheets.Add(dataTable);
						// The metadata column is 'A' plus the column count plus two, leaving two
						// empty columns: 5 data columns A to E give 65 + 7 = 72, column 'H'. As a
						// single letter this only names a column up to 'Z'.
						char startColumn = (char)(dataTable.Columns.Count + 2 + 65);
						int startIndex = 3;
						// The metadata helper reads the project's selected charge, which was set
						// to this charge above.
						AddStartEndMeasurementDateTime(project as ABrarerixProject, workSheetNew, startColumn, startIndex);
						int iColumn = 1;
						foreach (object column in dataTable.Columns)
						{
							DataColumn dataColumn = column as DataColumn;
							// Columns whose name starts with "matID" get the material's Excel
							// number format on the header row and every data row; braces are
							// removed from the format string first.
							if (dataColumn.ColumnName.StartsWith("matID"))
							{
								BrarerixMaterial material = null;
								ChargeCsvData.GetMaterialNameFromMatId(dataColumn, out material);
								int iRow = dataTable.Rows.Count;
								// Covers the header and all data rows: with 10 data rows jRow runs
								// 1 to 11.
								for (int jRow = 1; jRow < iRow + 2; jRow++)
								{
									if (material != null)
									{
										string dataTableExcelFormatted = material.GetDatatableExcelFormatted(axisSetting);
										dataTableExcelFormatted = dataTableExcelFormatted.Replace("{", "");
										dataTableExcelFormatted = dataTableExcelFormatted.Replace("}", "");
										workSheetNew.Cell(jRow, iColumn).Style.NumberFormat.Format = dataTableExcelFormatted;
									}
								}
								workSheetNew.Column(iColumn).AdjustToContents();
							}
							iColumn++;
						}
						workSheetNew.Columns().AdjustToContents();
						workSheetNew.Rows().AdjustToContents();
					}
					// Gives the UI thread 50 ms per charge to update the progress bar and the
					// selection.
					await Task.Delay(50);
				}
				xlWorkBook.SaveAs(fileName);
				// Restores the selection only if a charge was selected when the export started.
				if (!string.IsNullOrEmpty(chargeGuid))
				{
					SetTabItemAsSelectedByCloseableType(EDataDisplayMode.DataGridView);
					viewModel?.CurrentProject?.SetChargeAsSelectedByGuid(chargeGuid);
					IBrarerixCharge charge2 = viewModel?.CurrentProject?.FindChargeByGuid(chargeGuid);
					DisplayCurrentSelectedCharge(charge2);
				}
				string currentLanguage2 = string.Format(rsrc.Resources.TextCustomExportMessage, fileName);
				viewModel.TextStatusBarMessage = currentLanguage2;
				MessageBoxExit.ShowWarning(rsrc.Resources.TextExportingMeasurementDataTable, DialogViewsState.MainWindow, currentLanguage2);
				fileName = null;
				workSheetNew = null;
				xlWorkBook = null;
			}
			DialogViewsState.DisableRadBusyIndicator();
		}

		/// <summary>
		/// Writes a grid-mode charge to one sheet, a block per "matID" column: a merged title row,
		/// a column label at D, a vertically merged row label, the sensor-by-sync-time values from
		/// column E, then a block of material id, name, sensor position and unit. With 3 sensors
		/// and 4 sync times, the first title spans D3:H3, values fill E5:H7, material fields sit in
		/// J4:M5 under a title over I3:M3, and the next block starts at row 12.
		/// </summary>
		public void ExportGridMeasurementData(IBrarerixProject project, IBrarerixCharge charge, XLWorkbook xlWorkBook)
		{
			ABrarerixCharge brarerixAbstractCharge = charge as ABrarerixCharge;
			// The charge's ColumnGrid supplies the block shape: its Rows are used as sensor rows
			// and its Columns as sync-time columns.
			int numberSensors = brarerixAbstractCharge.ColumnGrid.Rows;
			int numberSyncZeiten = brarerixAbstractCharge.ColumnGrid.Columns;
			int startRow = 4;
			int startIndexRow = 5;
			int countMaterialData = 0;
			char lastColumnProcessed = '\0';
			// Falls back to the GUID when the charge has no name.
			string chargeName = (!string.IsNullOrEmpty(brarerixAbstractCharge.Name) ? brarerixAbstractCharge.Name : brarerixAbstractCharge.GUID);
			System.Data.DataTable dataTable = brarerixAbstractCharge?.ChargeFileCsvData?.DataTable;
			IXLWorksheet worksheet = null;
			int rangeRow = 0;
			foreach (object column in dataTable.Columns)
			{
				// Only "matID" columns produce blocks; all other columns of the CSV table are
				// ignored.
				if (!(column is DataColumn dataColumn) || !dataColumn.ColumnName.StartsWith("matID"))
				{
					continue;
				}
				ChargeCsvData.GetMaterialNameFromMatId(dataColumn, out var material);
				countMaterialData++;
				// The sheet is created lazily on the first "matID" column, named project, charge
				// and measurement mode, cut to 30 characters.
				if (worksheet == null)
				{
					string workSheetName = project?.Name + "_" + chargeName + "_" + brarerixAbstractCharge.GetCustomMessMode();
					workSheetName = AppDataContext.Utils.GetMaxLimitedName(workSheetName, 30);
					worksheet = xlWorkBook.Worksheets.Add(workSheetName);
				}
				float[,] selectedGridItem = new float[numberSensors, numberSyncZeiten];
				string materialLabelText = rsrc.Resources.TextLabelColumn;
				materialLabelText = materialLabelText.Replace(":", "");
				string cellReference = "D" + startRow;
				worksheet.Cell(cellReference).Value = materialLabelText;
				// Last grid column as a single letter; 'D' plus the sync-time count, so the grid
				// has to end by column 'Z'.
				char endColumn = (char)('D' + numberSyncZeiten);
				string materialGridRangeName = $"D{startRow - 1}:{endColumn}{startRow - 1}";
				IXLRange materialGridRow1 = worksheet.Range(materialGridRangeName);
				materialGridRow1.Row(1).Merge();
				materialGridRow1.Row(1).Style.Font.SetBold().Fill.SetBackgroundColor(XLColor.LightGreen).Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
				materialGridRow1.Row(1).Value = rsrc.Resources.TextGridMeasurementTypeDescription + " (" + countMaterialData + ")";
				IXLRange materialGridRow2 = worksheet.Range($"D{startRow}:{endColumn}{startRow}");
				materialGridRow2.FirstCell().Style.Font.SetItalic().Fill.SetBackgroundColor(XLColor.LightGreen).Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
				materialGridRow2.FirstRow().Merge();
				materialLabelText = rsrc.Resources.TextLabelRow;
				materialLabelText = materialLabelText.Replace(":", "");
				char endRow = (char)numberSensors;
				// Row of the row label: startRow plus the sensor count, for example 4 + 3 = 7.
				int cellReferenceRange = startRow + endRow;
				cellReference = "D" + cellReferenceRange;
				worksheet.Cell(cellReference).Value = materialLabelText;
				string cellSpan = $"D{startRow + 1}:D{cellReferenceRange}";
				IXLRange dataTableRange = worksheet.Range(cellSpan);
				dataTableRange.Column(1).Merge();
				dataTableRange.Column(1).Style.Font.SetItalic().Fill.SetBackgroundColor(XLColor.LightGreen).Alignment.SetTextRotation(90).Alignment.SetVertical(XLAlignmentVerticalValues.Center);
				dataTableRange.Column(1).Value = materialLabelText;
				int iSensor = 0;
				char syncIndex = 'E';
				for (int iRow2 = 0; iRow2 < numberSensors; iRow2++)
				{
					syncIndex = 'E';
					for (int jColumn = 0; jColumn < numberSyncZeiten; jColumn++)
					{
						string columnAndRow = syncIndex.ToString() + startIndexRow;
						// Values are read row-major from the CSV table: grid cell (iRow2, jColumn)
						// comes from table row iRow2 × numberSyncZeiten + jColumn, and the cast
						// expects a boxed float in that cell.
						float csvValue = (float)dataTable.Rows[iSensor][dataColumn];
						selectedGridItem[iRow2, jColumn] = csvValue;
						iSensor++;
						worksheet.Cell(columnAndRow).Value = csvValue;
						syncIndex = (char)(syncIndex + 1);
					}
					startIndexRow++;
				}
				// 69 is 'E', where the values start; one empty column is left after the grid, so 4
				// sync times put the material fields at 'J'.
				char firstMaterialColumn = (char)(69 + numberSyncZeiten + 1);
				lastColumnProcessed = firstMaterialColumn;
				cellSpan = lastColumnProcessed + startRow.ToString();
				worksheet.Cell(cellSpan).Value = rsrc.Resources.TextDataGridColumnMaterialIdNew;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Distributed;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				cellSpan = lastColumnProcessed + (startRow + 1).ToString();
				worksheet.Cell(cellSpan).Value = material.Id;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Distributed;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				lastColumnProcessed++;
				cellSpan = lastColumnProcessed + startRow.ToString();
				worksheet.Cell(cellSpan).Value = rsrc.Resources.TextDataGridColumnMaterialIdName;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Distributed;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				cellSpan = lastColumnProcessed + (startRow + 1).ToString();
				worksheet.Cell(cellSpan).Value = material.Sorte;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Distributed;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				lastColumnProcessed++;
				cellSpan = lastColumnProcessed + startRow.ToString();
				worksheet.Cell(cellSpan).Value = rsrc.Resources.TextDataGridColumnMaterialSenor;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				cellSpan = lastColumnProcessed + (startRow + 1).ToString();
				worksheet.Cell(cellSpan).Value = material.GetSensorPosition(dataColumn.ColumnName);
				lastColumnProcessed++;
				cellSpan = lastColumnProcessed + startRow.ToString();
				worksheet.Cell(cellSpan).Value = rsrc.Resources.TextDataGridColumnMaterialIdUnit;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				cellSpan = lastColumnProcessed + (startRow + 1).ToString();
				worksheet.Cell(cellSpan).Value = material.Unit;
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				rangeRow = startRow - 1;
				// The material title starts one column left of the first material field, on the
				// gap column, and spans to the unit column, on the row above the field labels.
				materialGridRangeName = $"{(char)(firstMaterialColumn - 1)}{rangeRow}:{lastColumnProcessed}{rangeRow}";
				IXLRange materialColumnRange = worksheet.Range(materialGridRangeName);
				worksheet.Cell(cellSpan).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
				worksheet.Cell(cellSpan).Style.Alignment.Vertical = XLAlignmentVerticalValues.Distributed;
				materialColumnRange.Row(1).Merge();
				materialColumnRange.Row(1).Style.Font.SetBold().Fill.SetBackgroundColor(XLColor.LightGreen).Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
				materialColumnRange.Row(1).Value = rsrc.Resources.TextMaterialNameSimpleName + " (" + countMaterialData + ")";
				rangeRow = startRow;
				materialGridRangeName = $"{firstMaterialColumn}{rangeRow}:{lastColumnProcessed}{rangeRow}";
				IXLRange currentRange = worksheet.Range(materialGridRangeName);
				currentRange.Row(1).Style.Font.SetBold().Fill.SetBackgroundColor(XLColor.LightGray).Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
				// Moves past the title row, the label row, the sensor rows and a gap to the next
				// block, for example 4 + 5 + 3 = 12.
				startRow += 5 + numberSensors;
				startIndexRow = startRow + 1;
			}
			// Metadata goes three columns to the right of the unit column, for example 'M' gives
			// 'P', starting at row 3.
			char startSynColumn = (char)(lastColumnProcessed + 3);
			int startIndexSyn = 3;
			// The metadata is taken from the project's selected charge, not from the charge
			// argument.
			AddStartEndMeasurementDateTime(project as ABrarerixProject, worksheet, startSynColumn, startIndexSyn);
			worksheet.Columns().AdjustToContents();
			worksheet.Rows().AdjustToContents();
		}

		/// <summary>
		/// Returns null when the program is not network deployed or the check throws; otherwise
		/// builds the update info, stores it in UpdateCheckInformation and shows "update available:
		/// True" or "False" in the status bar. Each deployment access runs through Task.Run to keep
		/// the UI thread free.
		/// </summary>
		public async Task<DraveLioCheckInfo> GetDraveLioProSoftwareUpdatesInfoAsync()
		{
			DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
			DraveLioCheckInfo brarerixSoftwareCheck = null;
			if (await Task.Run(() => ApplicationDeployment.IsNetworkDeployed))
			{
				ApplicationDeployment appDeployment = await Task.Run(() => ApplicationDeployment.CurrentDeployment);
				try
				{
					UpdateCheckInfo info = await Task.Run(() => appDeployment.CheckForDetailedUpdate());
					brarerixSoftwareCheck = new DraveLioCheckInfo(info.UpdateAvailable, info.AvailableVersion, info.IsUpdateRequired, info.MinimumRequiredVersion, info.UpdateSizeBytes);
					UpdateCheckInformation = brarerixSoftwareCheck;
					IDraveLioProViewModel mainViewModel = AppDataContext.MainViewModel;
					string textStatusBarMessage = "update available: ";
					DraveLioCheckInfo updateCheckInformation = UpdateCheckInformation;
					mainViewModel.TextStatusBarMessage = textStatusBarMessage + ((updateCheckInformation != null) ? updateCheckInformation.UpdateAvailable.ToString() : null);
				}
				catch (DeploymentDownloadException ddEx)
				{
					AppDataContext.WriteConsole(ddEx);
				}
				catch (InvalidDeploymentException ideEx)
				{
					AppDataContext.WriteConsole(ideEx);
				}
				catch (InvalidOperationException ioEx)
				{
					AppDataContext.WriteConsole(ioEx);
				}
			}
			return brarerixSoftwareCheck;
		}

		/// <summary>
		/// A second call while one is running returns at once. Called from a background thread, the
		/// work is handed to the dispatcher through AppDataContext.BeginInvoke; exceptions are
		/// logged and the flag is cleared afterwards.
		/// </summary>
		public async Task InstallUpdateSyncWithInfoAsync(bool isManuallyCheckForUpdates)
		{
			if (_isUpdateTaskStarted)
			{
				return;
			}
			_isUpdateTaskStarted = true;
			try
			{
				if (AppDataContext.IsCallingThreadInBackGround())
				{
					await AppDataContext.BeginInvoke(new Action(async delegate
					{
						await OnInstallFSyncInfoAsync(isManuallyCheckForUpdates);
					}));
				}
				else
				{
					await OnInstallFSyncInfoAsync(isManuallyCheckForUpdates);
				}
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("OnInstallFSyncInfo(1)", ex);
			}
			_isUpdateTaskStarted = false;
		}

		/// <summary>
		/// Single-charge form of the histogram export: fills the workbook, saves it and reports the
		/// file name in the status bar and a message box.
		/// </summary>
		public async Task OnExecuteExportChargeHistogramMeasurementDataAsync(string fileName, IBrarerixProject aproject, IBrarerixCharge charge, XLWorkbook workbook)
		{
			DraveLioProViewModel mainViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			await OnExecuteExportHistogramMeasurementData(fileName, aproject, charge, workbook);
			workbook.SaveAs(fileName);
			string currentLanguageTitle = rsrc.Resources.TextExportingMeasurementDataTable;
			string currentLanguage = string.Format(rsrc.Resources.TextCustomExportMessage, fileName);
			mainViewModel.TextStatusBarMessage = currentLanguage;
			MessageBoxExit.ShowWarning(currentLanguageTitle, DialogViewsState.MainWindow, currentLanguage);
		}

		/// <summary>
		/// Opens the web site configured under the "brarerixWebSite" key through the shell; without
		/// that entry it opens a web search for a fixed text instead. Start failures are logged.
		/// </summary>
		public void OpenBrowser()
		{
			BrarerixGlobalApplicationSettings globalAppSettings = new BrarerixGlobalApplicationSettings(DraveLio.Model.Properties.Resources.gannconfigfile);
			const string KeyBrarerixWebSite = "brarerixWebSite";
			BrarerixAppConfig webSite = new BrarerixAppConfig();
			webSite = globalAppSettings.GetResourceByKeyName(KeyBrarerixWebSite);
			try
			{
				string originalText = "Example Instruments Ltd";
				Process browserProcess = new Process();
				// UseShellExecute lets the operating system choose the program for the address,
				// which is how a plain URL opens in the default browser.
				browserProcess.StartInfo.UseShellExecute = true;
				browserProcess.StartInfo.FileName = "www.google.com/search?q=" + originalText;
				if (webSite != null)
				{
					browserProcess.StartInfo.FileName = webSite.Property;
				}
				browserProcess.Start();
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("OpenBrowser(1)", ex);
			}
		}

		/// <summary>
		/// The confirmation dialog must run on the UI thread, so background callers are marshalled
		/// through BeginInvoke.
		/// </summary>
		public void PublishAdjustDeviceDateTime(DateTime currentPcDateTime, ResponseCmd32 currentDevice)
		{
			if (AppDataContext.IsCallingThreadInBackGround())
			{
				AppDataContext.BeginInvoke(new Action(delegate
				{
					OnExecuteDisplayMessage(currentPcDateTime, currentDevice);
				}));
			}
			else
			{
				OnExecuteDisplayMessage(currentPcDateTime, currentDevice);
			}
		}

		public void PublishHydrometteCh17DateTimeSynchronized(IBrarerixDevice device)
		{
			this.DeviceDateTimeSynchronized?.Invoke(this, new DeviceDateTimeSynchronizedEventArgs(device));
		}

		/// <summary>
		/// Serializes the application state on the thread pool, marks the restart as not a user
		/// restart command, stores the requested culture and then restarts the program.
		/// </summary>
		public async Task RestartCurrentApplicationAsync(string languageId)
		{
			await Task.Run(delegate
			{
				MainViewModel?.SerializeCurrentBrarerixApp();
			});
			Window mainWindow = Application.Current.MainWindow;
			IDraveLioState dialogState = DialogIoc.Instance.Resolve<IDraveLioState>();
			dialogState.IsNotRestartCommand = true;
			App.ChangeOrUpdateCurrentCulture(languageId);
			App.RestartDraveLioPro();
		}

		/// <summary>
		/// Same thread handling as InstallUpdateSyncWithInfoAsync: background callers go through
		/// the dispatcher, UI callers serialize directly.
		/// </summary>
		public async Task SerializeCurrentBrarerixAppsAsync()
		{
			if (AppDataContext.IsCallingThreadInBackGround())
			{
				await AppDataContext.BeginInvoke(new Action(async delegate
				{
					await SerializeBrarerixApp();
				}));
			}
			else
			{
				await SerializeBrarerixApp();
			}
		}

		/// <summary>
		/// Maps the selected charge's measurement mode to the project view mode; DataGrid,
		/// HistogramSplitted and HistogramOverlay map one to one, and every other mode becomes
		/// Histogram, the only case that also sets all charges to histogram display.
		/// </summary>
		public void SetMeasurementDataViewMode()
		{
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			ABrarerixApplication ganApp = vm.BrarerixApp;
			if (ganApp == null || ganApp.CurrentProject == null || ganApp.CurrentProject.SelectedCharge == null)
			{
				return;
			}
			ABrarerixCharge charge = ganApp.CurrentProject.SelectedCharge;
			if (charge.MessModus == EMeasMode.DataGrid)
			{
				ganApp.ActualProjectViewModus = EProjectViewModus.DataGridView;
				return;
			}
			if (charge.MessModus == EMeasMode.HistogramSplitted)
			{
				ganApp.ActualProjectViewModus = EProjectViewModus.HistogramSplitted;
				return;
			}
			if (charge.MessModus == EMeasMode.HistogramOverlay)
			{
				ganApp.ActualProjectViewModus = EProjectViewModus.HistogramOverlay;
				return;
			}
			ganApp.ActualProjectViewModus = EProjectViewModus.Histogram;
			vm.SetDisplayModeForAllCharges(EDataDisplayMode.Histogram);
		}

		/// <summary>
		/// DataGridView selects the data-table tab; BarChartView selects the bar-chart tab and
		/// re-plots the selected charge. Any other mode leaves the tab null, so nothing is added.
		/// The tab is added only when the solution is not empty.
		/// </summary>
		public void SetTabItemAsSelectedByCloseableType(EDataDisplayMode dataDisplayModelType)
		{
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			CloseableBrarerixTabItem closableTabItem = null;
			if (dataDisplayModelType == EDataDisplayMode.DataGridView)
			{
				closableTabItem = CloseableTabItemService.TabItemChargeDetailsListenMessungDataTable;
				closableTabItem.Background = Brushes.White;
				// Copies the main tab control's Tag onto the data-table tab item.
				closableTabItem.Tag = DialogViewsState.CH17Views.TabControlMainUI?.Tag;
				closableTabItem.DataContext = vm;
				closableTabItem.IsSelected = true;
			}
			else if (dataDisplayModelType == EDataDisplayMode.BarChartView)
			{
				closableTabItem = CloseableTabItemService.TabItemChargeDetailsListenMessungBarChart;
				closableTabItem.Background = Brushes.White;
				TabItemMainBartTelerikView telerikView = (closableTabItem?.Content as TabItemMainBartTelerikView);
				telerikView.Background = Brushes.White;
				closableTabItem.IsSelected = true;
				closableTabItem.Title = rsrc.Resources.TextHistogram;
				if (telerikView != null)
				{
					// Re-plotting here is what the export code waits on before writing data and
					// capturing the chart image.
					telerikView.BarChartViewModel?.OnExecutePlotBarCharts?.Execute(vm?.SelectedCharge);
				}
			}
			if (!vm.BrarerixApp.IsSolutionEmpty() && closableTabItem != null)
			{
				CloseableTabItemService.AddTabItem(closableTabItem, shouldSetTabItemAsSelected: true);
			}
		}

		public void ShowDialogPrintView()
		{
			PrinterUtilities.SendToPrinter(DialogViewsState.MainWindow);
		}

		public void ShowDraveLioAboutView()
		{
			new BrarerixAboutDialog
			{
				DataContext = MainViewModel
			}.ShowDialog();
		}

		/// <summary>
		/// Renders the current bar chart view to a bitmap and places it with its top-left corner
		/// one cell below B{startImageIndex}, for example index 2 gives B3. The index is not
		/// changed here; the caller moves it 40 rows down per image.
		/// </summary>
		internal void AddImage(ref int startImageIndex, IXLWorksheet workSheetImage)
		{
			TabItemMainBartTelerikView tabItemHistogram = DialogIoc.Instance.Resolve<ITabItemMainBartTelerikView>() as TabItemMainBartTelerikView;
			BitmapSource writeBmp = tabItemHistogram == null ? null : ViewModelUtilities.CopyUIElementToClipboard(tabItemHistogram.BarChartView);
			Stream stream = StreamFromBitmapSource(writeBmp);
			if (stream != null)
			{
				string excelImgBegin = $"B{startImageIndex}";
				workSheetImage.AddPicture(stream).MoveTo(workSheetImage.Cell(excelImgBegin).CellBelow());
			}
		}

		/// <summary>
		/// Appends "_2", "_3" and so on until the name is free, each time cutting the base name so
		/// the result stays within 30 characters: a 30-character name plus "_2" keeps its first 28
		/// characters.
		/// </summary>
		private static string GetUniqueWorkSheetName(XLWorkbook workbook, string workSheetName)
		{
			string uniqueName = workSheetName;
			for (int index = 2; workbook.Worksheets.Contains(uniqueName); index++)
			{
				string suffix = "_" + index;
				uniqueName = workSheetName.Substring(0, Math.Min(workSheetName.Length, 30 - suffix.Length)) + suffix;
			}
			return uniqueName;
		}

		/// <summary>
		/// Wraps the metadata writer so a failure there is logged and does not abort the sheet
		/// export.
		/// </summary>
		private static void AddStartEndMeasurementDateTime(ABrarerixProject project, IXLWorksheet workSheetNew, char startColumn, int startIndex)
		{
			try
			{
				OnExecuteAddStartAndEndMeasurementData(project, workSheetNew, startColumn, startIndex);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("AddStartEndMeasurement(104X)", ex);
			}
		}

		/// <summary>
		/// Queries signed PnP drivers through WMI. The result is true only when a signed driver
		/// has a property matching the VID/PID.
		/// </summary>
		private static bool AreDriversInstalled()
		{
			ManagementObjectCollection collection = new ManagementObjectSearcher(new SelectQuery("SELECT * FROM Win32_PnPSignedDriver")).Get();
			int i = 0;
			bool isDriverFound = false;
			foreach (ManagementObject driver in collection)
			{
				string deviceName = (string)driver.GetPropertyValue("Name");
				try
				{
					PropertyDataCollection propertyCollection = driver.Properties;
					List<PropertyData> list = new List<PropertyData>();
					foreach (PropertyData elem in propertyCollection)
					{
						list.Add(elem);
					}
					// Both sides are compared in upper case, so the match ignores case; every
					// property of every driver is checked and the loop does not stop at the first
					// hit.
					foreach (PropertyData pr in list.Where((PropertyData elem) => elem?.Value is string).Where((PropertyData elem) => (elem?.Value as string).ToUpper().Contains("VID_045B&PID_2016")).ToList())
					{
						string name = pr?.Name;
						if (!string.IsNullOrEmpty(name))
						{
							_ = pr.Value;
							isDriverFound = true;
						}
					}
				}
				catch (Exception)
				{
				}
				i++;
			}
			return isDriverFound;
		}

		/// <summary>
		/// Shows the "no update found" message only for manual checks; automatic checks stay
		/// silent.
		/// </summary>
		private static void OnDisplaySoftwareUpToDate(bool isManuallyCheckForUpdates = false)
		{
			if (isManuallyCheckForUpdates)
			{
				Window ownerWindow = DialogViewsState.MainWindow;
				string currentLanguageTitle = rsrc.Resources.TextNoUpdateFound;
				string currentLanguage = rsrc.Resources.TextDeploymentUpToDateClickOnce;
				MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguage, rsrc.Resources.TextNoteUpdateSoftware);
			}
		}

		/// <summary>
		/// Writes a two-column metadata block: a merged header at row startIndex, then start time,
		/// end time, project name, charge name and serial number in the five rows below. With 'H'
		/// and 3 the header spans H3:I3, labels fill H4:H8 and values I4:I8. Nothing is written
		/// unless the selected charge has both a start and an end time.
		/// </summary>
		private static void OnExecuteAddStartAndEndMeasurementData(ABrarerixProject project, IXLWorksheet workSheetNew, char startColumn, int startIndex)
		{
			ABrarerixCharge currentCharge = project?.SelectedCharge;
			ChargeCsvData chargeCsvData = currentCharge?.ChargeFileCsvData;
			if (chargeCsvData?.StartDateTime != null && currentCharge?.ChargeFileCsvData?.EndDateTime != null)
			{
				AppDataContext.Utils.GetMaxLimitedName(currentCharge.Name + "_" + rsrc.Resources.TextBatchMetadata, 30);
				string cell = $"{startColumn}{startIndex}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextBatchMetadata;
				char c = (char)(startColumn + 1);
				cell = $"{startColumn}{startIndex}:{c}{startIndex}";
				IXLRange mergedRange = workSheetNew.Range(cell).Merge();
				mergedRange.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
				mergedRange.Style.Font.Bold = true;
				mergedRange.Style.Fill.BackgroundColor = XLColor.Aqua;
				cell = $"{startColumn}{startIndex + 1}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextStartMeasurementDateAndTime + ": ";
				c = (char)(startColumn + 1);
				cell = $"{c}{startIndex + 1}";
				string startMeasurementDateTime = currentCharge?.ChargeFileCsvData?.GetStartDateTime(project);
				workSheetNew.Cell(cell).Value = startMeasurementDateTime;
				cell = $"{startColumn}{startIndex + 2}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextEndMeasurementDateAndTime + ": ";
				c = (char)(startColumn + 1);
				cell = $"{c}{startIndex + 2}";
				string endMeasurementDateTime = currentCharge?.ChargeFileCsvData?.GetEndDateTime(project);
				workSheetNew.Cell(cell).Value = endMeasurementDateTime;
				cell = $"{startColumn}{startIndex + 3}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextAddProjectNameTitle;
				c = (char)(startColumn + 1);
				cell = $"{c}{startIndex + 3}";
				workSheetNew.Cell(cell).Value = project.Name;
				cell = $"{startColumn}{startIndex + 4}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextApplyChangeTitle + ": ";
				c = (char)(startColumn + 1);
				cell = $"{c}{startIndex + 4}";
				workSheetNew.Cell(cell).Value = currentCharge.Name;
				cell = $"{startColumn}{startIndex + 5}";
				workSheetNew.Cell(cell).Value = rsrc.Resources.TextDeviceSerialNumber + ": ";
				c = (char)(startColumn + 1);
				cell = $"{c}{startIndex + 5}";
				string serialNumber = "";
				if (currentCharge != null && currentCharge.ChargeFileCsvData?.JsonConfig?.devSerNum != null)
				{
					serialNumber = currentCharge?.ChargeFileCsvData?.JsonConfig?.devSerNum.ToString();
				}
				// Prefixes "CH17-" unless the number already contains "CH17" in any case: "12345"
				// becomes "CH17-12345".
				if (!string.IsNullOrEmpty(serialNumber) && !serialNumber.ToUpper().Contains("CH17"))
				{
					serialNumber = "CH17-" + serialNumber;
				}
				workSheetNew.Cell(cell).Value = serialNumber ?? "";
			}
		}

		/// <summary>
		/// Writes one histogram series from column B: a header row of bin middle labels, an
		/// occurrence row and a measurement-count row, then a mean and a standard-deviation row for
		/// each other series. indexZeile ends on the last row written; with one other series rows r
		/// to r + 4 are used and the caller's +5 leaves a gap before the next series.
		/// </summary>
		private void DoExecuteExportToXmlFormat(ABrarerixMessReihe messreihe, ABrarerixCharge selectedCharge, string fileName, ref int indexZeile, IXLWorksheet worksheetHistogramData, IXLWorksheet workSheetImage)
		{
			int widthColumns = 46;
			int widthColumnsData = 13;
			int colPos = 2;
			string label = rsrc.Resources.TextHauefigkeit;
			string labelSensorName = messreihe.GetFriendlySeriesNameByGivenSensor();
			string workSheetCellData = label + " - " + labelSensorName;
			worksheetHistogramData.Cell(indexZeile, colPos).Value = workSheetCellData;
			// Column B holds the row labels and gets width 46; data columns get width 13.
			worksheetHistogramData.Column(colPos).Width = widthColumns;
			worksheetHistogramData.Cell(indexZeile, colPos).Style.Fill.BackgroundColor = XLColor.Yellow;
			worksheetHistogramData.Cell(indexZeile, colPos).Style.Font.Bold = true;
			foreach (BinData bin in messreihe.HistogrammMessDaten)
			{
				colPos++;
				worksheetHistogramData.Cell(indexZeile, colPos).Value = bin.XMiddleLabel;
				worksheetHistogramData.Column(colPos).Width = widthColumnsData;
			}
			indexZeile++;
			colPos = 2;
			workSheetCellData = rsrc.Resources.TextOccurrence;
			worksheetHistogramData.Cell(indexZeile, colPos).Value = workSheetCellData;
			foreach (BinData pulses in messreihe.HistogrammMessDaten)
			{
				colPos++;
				worksheetHistogramData.Cell(indexZeile, colPos).Value = pulses.YValue;
				worksheetHistogramData.Column(colPos).Width = widthColumnsData;
			}
			indexZeile++;
			colPos = 2;
			workSheetCellData = rsrc.Resources.TextNumberOfMeasurementPoints;
			worksheetHistogramData.Cell(indexZeile, colPos).Value = workSheetCellData;
			foreach (BinData totalCount in messreihe.HistogrammMessDaten)
			{
				colPos++;
				worksheetHistogramData.Cell(indexZeile, colPos).Value = totalCount.IndexBins.Count;
				worksheetHistogramData.Column(colPos).Width = widthColumnsData;
			}
			int iOtherMessDatenSeries = 0;
			foreach (List<BinData> histogramMessDatenOtherList in messreihe.HistogramOtherMessDaten)
			{
				indexZeile++;
				colPos = 2;
				label = rsrc.Resources.TextExcelColumnMeanValue;
				// The legend list is indexed in step with HistogramOtherMessDaten, so it needs at
				// least as many entries.
				labelSensorName = messreihe.OtherMessDatenLegend[iOtherMessDatenSeries];
				workSheetCellData = label + " - " + labelSensorName;
				worksheetHistogramData.Cell(indexZeile, colPos).Value = workSheetCellData;
				foreach (BinData meanValueBin in histogramMessDatenOtherList)
				{
					colPos++;
					worksheetHistogramData.Cell(indexZeile, colPos).Value = meanValueBin.YValue;
					worksheetHistogramData.Column(colPos).Width = widthColumnsData;
				}
				colPos = 2;
				indexZeile++;
				label = rsrc.Resources.TextExcelColumnStandardDeviation;
				labelSensorName = messreihe.OtherMessDatenLegend[iOtherMessDatenSeries];
				workSheetCellData = label + " - " + labelSensorName;
				worksheetHistogramData.Cell(indexZeile, colPos).Value = workSheetCellData;
				foreach (BinData standardBin in histogramMessDatenOtherList)
				{
					colPos++;
					worksheetHistogramData.Cell(indexZeile, colPos).Value = standardBin.StandardValue;
					worksheetHistogramData.Column(colPos).Width = widthColumnsData;
				}
				iOtherMessDatenSeries++;
			}
		}

		/// <summary>
		/// Downloads the mandatory-message file and takes brace-delimited objects from it one at a
		/// time, skipping empty ones. The first non-empty object ends the search; it is stored in
		/// AppDataContext only when the program's version number is below the message's
		/// MinimumVersion. Does nothing without an internet connection.
		/// </summary>
		private void DownloadMandatoryMessage()
		{
			if (!AppDataContext.IsConnectedToInternet())
			{
				return;
			}
			_ = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			_ = DialogViewsState.MainWindow;
			string contents = "";
			using (WebResponse response = WebRequest.Create(DownloadLogsBaseUri + "Dialog-Pro-Mandatory-Message.txt").GetResponse())
			{
				using Stream dataStream = response.GetResponseStream();
				using StreamReader reader = new StreamReader(dataStream);
				contents = reader.ReadToEnd();
			}
			// Counts every '{', nested ones included, so this is only an upper bound on how many
			// objects are tried.
			int countObjects = contents.Count((char f) => f == '{');
			for (int i = 0; i < countObjects; i++)
			{
				string jsonConfigFile = StringBrarerixUtils.ReadJsonFileConfigContent(contents, "{", "}");
				// Removes the extracted text so the next read finds the following object.
				contents = contents.Replace(jsonConfigFile, "");
				jsonConfigFile = jsonConfigFile.Trim();
				if (jsonConfigFile.Equals("{}"))
				{
					continue;
				}
				// Line breaks are stripped before deserializing.
				jsonConfigFile = jsonConfigFile.Replace("\r\n", "");
				jsonConfigFile = jsonConfigFile.Replace("\n\r", "");
				jsonConfigFile = jsonConfigFile.Replace("\r", "");
				jsonConfigFile = jsonConfigFile.Replace("\n", "");
				MandatoryMessage mandatoryMessage = SerializerUtils.DeserializeJsonData<MandatoryMessage>(jsonConfigFile);
				if (AppDataContext.DialogVersionNumberAsNumber >= mandatoryMessage.MinimumVersion)
				{
					break;
				}
				AppDataContext.DraveLioProMandatoryMessage = mandatoryMessage;
				break;
			}
		}

		/// <summary>
		/// Cuts a fixed host part out of the deployment address inside an error text before it is
		/// shown to the user.
		/// </summary>
		private string GetErrorWithoutAbsolutPath(string errorException)
		{
			try
			{
				errorException = errorException.Replace(".s3-website-eu-west-1.amazonaws.com/dlg/DraveLio.application", "/dlg/DraveLio.application");
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("ApplicationCommandsHelperClass.InstallUpdateSyncWithInfoAsync()", ex);
			}
			return errorException;
		}

		/// <summary>
		/// Downloads the change log and compares its LastVersion number with the program's
		/// IntervalVersionNoDraveLio; when it is higher and also later as a dotted version, a
		/// message box with a link and a toast announce it, otherwise the up-to-date message is
		/// shown for manual checks. Does nothing offline or while a check is already running.
		/// </summary>
		private void OnCheckOffLineNewSoftwareAvailable(bool isManuallyCheckForUpdates = false)
		{
			if (!AppDataContext.IsConnectedToInternet())
			{
				return;
			}
			if (IsTaskStarted)
			{
				return;
			}
			IsTaskStarted = true;
			DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
			Window mainWindow = DialogViewsState.MainWindow;
			string contents = "";
			using (WebResponse response = WebRequest.Create(DownloadLogsBaseUri + "DialogChangeLog.txt").GetResponse())
			{
				using Stream dataStream = response.GetResponseStream();
				using StreamReader reader = new StreamReader(dataStream);
				contents = reader.ReadToEnd();
			}
			IDraveLioState apphelper = DialogIoc.Instance.Resolve<IDraveLioState>();
			LastChangeLogVersion lastVersion = SerializerUtils.DeserializeJsonData<LastChangeLogVersion>(contents);
			int currentVersion = apphelper.IntervalVersionNoDraveLio;
			if (lastVersion.LastVersion > apphelper.IntervalVersionNoDraveLio)
			{
				string currentCaption = rsrc.Resources.TextSofwareUpdateAvailable;
				string currentLanguage = rsrc.Resources.TextSofwareStandaloneDraveLioPro;
				char[] charsCurrent = currentVersion.ToString().ToCharArray();
				string joinedCurrentVersion = string.Join(".", charsCurrent);
				char[] chars = lastVersion.LastVersion.ToString().ToCharArray();
				string joinedLastVersion = string.Join(".", chars);
				bool isLaterVersion = SoftwareExtensionUtilities.IsVersionLater(joinedLastVersion, joinedCurrentVersion);
				string currentLanguageDetails = string.Format(currentLanguage, joinedCurrentVersion, joinedLastVersion);
				if (isLaterVersion)
				{
					MessageBoxCustomWithUrl.ShowWarning(currentCaption, mainWindow, currentLanguageDetails, "", MessageBoxImage.Asterisk, true, MessageBoxOptions.None, true);
					string toastMessageKey = "new_solution_available";
					BrarerixToastMessage toastMsg = new BrarerixToastMessage(currentCaption, currentLanguageDetails, toastMessageKey, 5);
					AppDataContext.Events.PublishToastNotificationOpening(toastMsg);
				}
				else
				{
					OnDisplaySoftwareUpToDate(isManuallyCheckForUpdates);
				}
			}
			else
			{
				OnDisplaySoftwareUpToDate(isManuallyCheckForUpdates);
			}
			IsTaskStarted = false;
		}

		/// <summary>
		/// Formats the PC time, the device time and the connected device's serial number into the
		/// message; only OK raises the synchronisation request.
		/// </summary>
		private void OnExecuteDisplayMessage(DateTime currentPcDateTime, ResponseCmd32 currentDevice)
		{
			string title = rsrc.Resources.TextSynchronizeHydrometteAndPcDateTimeTitle;
			string content = string.Format(rsrc.Resources.TextSynchronizeHydrometteAndPcDateTimeMessage, currentPcDateTime, currentDevice?.CurrentCh17DateTime, AppDataContext.MainViewModel?.CurrentConnectedDevice?.DeviceSerialNumber);
			if (MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, content, "", MessageBoxImage.Asterisk, true, MessageBoxOptions.None) == MessageBoxResult.OK)
			{
				DeviceDateTimeSynchronisatoinRequested?.Invoke(this, new DeviceDateTimeSynchronisationRequestedEventArgs(currentDevice));
			}
		}

		/// <summary>
		/// Exports every series of the charge whose material is not special: each is selected, the
		/// bar chart tab is shown and re-plotted, 50 ms pass for rendering, its rows go to the data
		/// sheet and the chart is captured to the image sheet, 40 rows apart. Afterwards all
		/// selections are cleared and the user's original histogram selection is restored.
		/// </summary>
		private async Task OnExecuteExportHistogramMeasurementData(string fileName, IBrarerixProject aproject, IBrarerixCharge acharge, XLWorkbook workbook)
		{
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			ABrarerixProject project = aproject as ABrarerixProject;
			ABrarerixCharge charge = acharge as ABrarerixCharge;
			charge.GetDataTableByUnitSystem().CustomizesDataTableHeader();
			string projectName = (string.IsNullOrEmpty(vm?.CurrentProject?.Name) ? vm?.CurrentProject?.GUID : vm.CurrentProject.Name);
			string chargeName = (string.IsNullOrEmpty(charge.Name) ? charge.GUID : charge.Name);
			string barChartSheetName = projectName + "_BarChart_" + chargeName + " " + rsrc.Resources.TextStringLabelData;
			Regex regex = new Regex("[\\\\/:*?\"<>|]");
			barChartSheetName = regex.Replace(barChartSheetName, "");
			barChartSheetName = barChartSheetName.Replace(" ", "");
			barChartSheetName = barChartSheetName.Replace("_", "-");
			if (barChartSheetName.Length >= 25)
			{
				barChartSheetName = barChartSheetName.Substring(0, 25);
			}
			List<ABrarerixMessReihe> listeMessReihen = charge.ChargeFileCsvData.ListeMessReihen;
			int indexZeile = 2;
			List<int> allSelectedIndexes = new List<int>();
			// Indexes of the series the user had selected, kept so the selection can be restored
			// after the loop changes it.
			for (int jj = 0; jj < listeMessReihen.Count; jj++)
			{
				if (listeMessReihen[jj].IsSelectedHistogram)
				{
					allSelectedIndexes.Add(jj);
				}
			}
			// Data and image sheet names end in "(1)" and "(2)"; the charge name is cut first so
			// the suffix survives the trim to 30 characters. Two charges whose names agree after
			// trimming would collide on Worksheets.Add.
			string shortChargeName = chargeName.Length > 25 ? chargeName.Substring(0, 25) : chargeName;
			string workSheetName = shortChargeName + "  (1)";
			workSheetName = AppDataContext.Utils.GetMaxLimitedName(workSheetName, 30);
			string workSheetNameImage = shortChargeName + "  (2)";
			workSheetNameImage = AppDataContext.Utils.GetMaxLimitedName(workSheetNameImage, 30);
			IXLWorksheet worksheetHistogramData = workbook.Worksheets.Add(workSheetName);
			IXLWorksheet workSheetImage = workbook.Worksheets.Add(workSheetNameImage);
			int startImageIndex = 2;
			foreach (ABrarerixMessReihe messReihe in listeMessReihen)
			{
				if (!messReihe.Sensor.Material.IsSpecialMaterialId())
				{
					DialogViewsState.CloseAllToastNotifications();
					messReihe.IsSelectedHistogram = true;
					project?.SetCurrentChargeAsSelected(charge);
					SetTabItemAsSelectedByCloseableType(EDataDisplayMode.BarChartView);
					// Lets the bar chart finish re-plotting before its data and image are taken.
					await Task.Delay(50);
					DoExecuteExportToXmlFormat(messReihe, charge, fileName, ref indexZeile, worksheetHistogramData, workSheetImage);
					indexZeile += 5;
					await Task.Delay(50);
					AddImage(ref startImageIndex, workSheetImage);
					messReihe.IsSelectedHistogram = false;
					startImageIndex += 40;
				}
			}
			foreach (ABrarerixMessReihe messReihe2 in listeMessReihen)
			{
				messReihe2.IsSelectedHistogram = false;
			}
			for (int ii = 0; ii < listeMessReihen.Count; ii++)
			{
				if (allSelectedIndexes.Contains(ii))
				{
					listeMessReihen[ii].IsSelectedHistogram = true;
				}
			}
		}

		/// <summary>
		/// Shows the busy indicator with the updating text, waits one second so it can appear, runs
		/// the update check on the current thread, then clears the global update flag and hides the
		/// indicator.
		/// </summary>
		private async Task OnInstallFSyncInfoAsync(bool isManuallyCheckForUpdates)
		{
			DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true, rsrc.Resources.TextDraveLioIsBeeingUpdated);
			await Task.Delay(1000);
			HandleUpdateDraveLioPro(isManuallyCheckForUpdates);
			AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
			DialogViewsState.DisableRadBusyIndicator();
		}

		/// <summary>
		/// Returns false when an update is already running, after more than 10 automatic checks, or
		/// when the deployment check throws; otherwise true. With a network deployment an optional
		/// update is offered and installed after OK, a required one is only announced; both install
		/// outcomes shut down and restart the program. Otherwise the change-log check runs. Manual
		/// checks also show any mandatory message.
		/// </summary>
		private bool HandleUpdateDraveLioPro(bool isManuallyCheckForUpdates)
		{
			bool doUpdate = false;
			if (AppDataContext.IsDraveLioProSoftwareUpdateStarted)
			{
				return false;
			}
			AppDataContext.IsDraveLioProSoftwareUpdateStarted = true;
			IDraveLioProViewModel draveLioVm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			// For example the 11th automatic check still runs and the 12th stops here; manual
			// checks are never limited and do not raise the counter.
			if (draveLioVm.CountAutomaticCheckForUpdates > 10 && !isManuallyCheckForUpdates)
			{
				_isUpdateTaskStarted = false;
				return false;
			}
			if (!isManuallyCheckForUpdates)
			{
				draveLioVm.CountAutomaticCheckForUpdates++;
			}
			UpdateCheckInfo info = null;
			string currentLanguageDetails = "";
			Window ownerWindow = DialogViewsState.MainWindow;
			string currentLanguageTitle = rsrc.Resources.TextTitleDeleteImage;
			DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				ApplicationDeployment appDeployment = null;
				try
				{
					appDeployment = ApplicationDeployment.CurrentDeployment;
					info = appDeployment.CheckForDetailedUpdate();
				}
				catch (DeploymentDownloadException ddEx)
				{
					string errorMessage = ddEx.Message;
					currentLanguageDetails = rsrc.Resources.TextDeploymentDownloadExceptionClickOnce;
					errorMessage = GetErrorWithoutAbsolutPath(errorMessage);
					currentLanguageDetails += errorMessage;
					MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
					_isUpdateTaskStarted = false;
					AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
					return false;
				}
				catch (InvalidDeploymentException ideEx)
				{
					currentLanguageDetails = rsrc.Resources.TextInvalidDeploymentExceptionClickOnce + ideEx.Message;
					MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
					_isUpdateTaskStarted = false;
					AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
					return false;
				}
				catch (InvalidOperationException ioEx)
				{
					currentLanguageDetails = rsrc.Resources.TextInvalidOperationExceptionClickOnce + ioEx.Message;
					MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
					_isUpdateTaskStarted = false;
					AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
					return false;
				}
				// info is set here, because every exception from the check returns above.
				if (info.UpdateAvailable)
				{
					if (!info.IsUpdateRequired)
					{
						currentLanguageTitle = rsrc.Resources.TextSofwareUpdateAvailable;
						currentLanguageDetails = rsrc.Resources.TextInfoUpdateAvailableClickOnce;
						MessageBoxResult updateResult = MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, rsrc.Resources.TextNoteUpdateSoftware, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
						if (MessageBoxResult.OK == updateResult)
						{
							doUpdate = true;
						}
					}
					else
					{
						currentLanguageTitle = rsrc.Resources.TextSofwareUpdateAvailable;
						currentLanguageDetails = string.Format(rsrc.Resources.TextInfoUpdateAvailableElse1ClickOnce, info.MinimumRequiredVersion.ToString());
						MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
					}
					if (doUpdate)
					{
						try
						{
							DialogViewsState.EnableRadBusyIndicator(isIndeterminate: true);
							AppDataContext.IsDraveLioProSoftwareUpdateStarted = true;
							// ClickOnce's Update returns true when a newer version was installed;
							// the program is restarted whether it was or not.
							if (appDeployment.Update())
							{
								currentLanguageDetails = rsrc.Resources.TextInfoDoFirmWareUpdateClickOnce;
								currentLanguageTitle = rsrc.Resources.TextSofwareUpdateAvailable;
								MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
								ShutdownAndRestartApp();
							}
							else
							{
								currentLanguageTitle = rsrc.Resources.TextSofwareUnableToUpdate;
								currentLanguageDetails = rsrc.Resources.TextInfoDoFirmWareCouldNotBeUpgradeClickOnce;
								MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
								ShutdownAndRestartApp();
							}
						}
						catch (DeploymentDownloadException dde)
						{
							string errorText = dde.ToString();
							currentLanguageDetails = rsrc.Resources.TextDeploymentDownloadExceptionLastedClickOnce;
							errorText = GetErrorWithoutAbsolutPath(errorText);
							currentLanguageDetails += errorText;
							currentLanguageTitle = rsrc.Resources.TextSofwareUnableToInstall;
							MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, currentLanguageDetails, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
							AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
						}
					}
				}
				else if (isManuallyCheckForUpdates)
				{
					currentLanguageDetails = rsrc.Resources.TextDeploymentUpToDateClickOnce;
					currentLanguageTitle = rsrc.Resources.TextNoUpdateFound;
					MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, rsrc.Resources.TextNoteUpdateSoftware, MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
					AppDataContext.IsDraveLioProSoftwareUpdateStarted = false;
				}
			}
			else
			{
				try
				{
					OnCheckOffLineNewSoftwareAvailable(isManuallyCheckForUpdates);
				}
				catch (Exception ex)
				{
					BrarerixLogger.LogBook.LogEntry("OnCheckOffLineNewSoftwareAvailable()", ex);
				}
			}
			// Shows the last message text in the status bar; it stays empty when no branch set
			// one.
			draveLioVm.TextStatusBarMessage = currentLanguageDetails;
			if (isManuallyCheckForUpdates)
			{
				DownloadMandatoryMessage();
				MandatoryMessage mandatoryMessage = AppDataContext.DraveLioProMandatoryMessage;
				if (mandatoryMessage != null && mandatoryMessage.IsMessageMandatory)
				{
					currentLanguageTitle = mandatoryMessage.Titel;
					currentLanguageDetails = mandatoryMessage.Message;
					MessageBoxExit.ShowWarning(currentLanguageTitle, ownerWindow, currentLanguageDetails, mandatoryMessage.MessageDetails);
				}
			}
			return true;
		}

		/// <summary>
		/// Shuts down WPF and starts a new instance through WinForms' Restart, on the UI thread
		/// when called from a background thread.
		/// </summary>
		private static void ShutdownAndRestartApp()
		{
			if (AppDataContext.IsCallingThreadInBackGround())
			{
				AppDataContext.BeginInvoke(new Action(delegate
				{
					Application.Current.Shutdown();
					form.Application.Restart();
				}));
				return;
			}
			Application.Current.Shutdown();
			form.Application.Restart();
		}

		/// <summary>
		/// Stores the current language id in the user settings before serializing, so it is part of
		/// the saved state; exceptions are logged and the guard is always cleared.
		/// </summary>
		private async Task SerializeBrarerixApp()
		{
			if (_isloading)
			{
				return;
			}
			_isloading = true;
			DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
			Guards.AgainstNull(vm);
			try
			{
				if (vm.CurrentAppLanguage != null)
				{
					Properties.Settings.Default.CurrentCulture = vm.CurrentAppLanguage.LanguageID;
				}
				vm?.SerializeCurrentBrarerixApp();
				await Task.CompletedTask;
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DeSerializeViewModel(678)", ex);
			}
			_isloading = false;
		}

		/// <summary>
		/// Copies the current language id into the user settings.
		/// </summary>
		private void SetCurrentCulture()
		{
			if (MainViewModel != null)
			{
				Properties.Settings.Default.CurrentCulture = MainViewModel.CurrentAppLanguage.LanguageID;
			}
		}

		/// <summary>
		/// Encodes the whole bitmap as a BMP into a new MemoryStream that AddImage hands to
		/// ClosedXML.
		/// </summary>
		private Stream StreamFromBitmapSource(BitmapSource writeBmp)
		{
			Stream stream = new MemoryStream();
			BmpBitmapEncoder encoder = new BmpBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(writeBmp));
			encoder.Save(stream);
			return stream;
		}
	}
}
