/*
 * Captures the main GUI's visible view as a PNG snapshot and attaches it to the selected charge.
 * It also opens the raster-measurement report window and the report header dialog, and clears a
 * charge's default report images. For a snapshot, the target control (the main tab's selected
 * content by default) gets a temporary gray border. A file name is then built from project,
 * device, display mode and charge, and a numbered variant is used if that file exists. The image's
 * title and footer follow the charge's display mode, the user may edit metadata, and the image is
 * added to the charge. The report window is kept in a field: its Closed and Loaded handlers
 * maintain the app's report-view-open flag, which decides whether the window is rebuilt, and
 * charges are forwarded to it only while it exists.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.Reports.Models;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Threading.Tasks;
using System.Windows;
using Core = DraveLio.Core;

namespace DraveLio.Modul.MainGUI.Services
{
    public class AppReportService : UIs.Interfaces.Services.IAppReportService
    {
        /// <summary>
        /// Created by OpenBerichtsExplorerFürRastermessungen and kept between calls; it is null
        /// until that method first runs, and OnAddedChargeToSelectedReport does nothing while it is
        /// null.
        /// </summary>
        private DraveLio.Reports.Projects.WindowMainRasterMessung _windowsReport;
        /// <summary>
        /// Created once with the service and handed out unchanged through ReportProjectFolder.
        /// </summary>
        private readonly IReportProjectFolder _reportProjectFolder = new ReportProjectFolder();

        #region Public Properties

        /// <summary>
        /// Gets or sets the current charge view.
        /// </summary>
        /// <value>
        /// The Hydromette charge view.
        /// </value>
        public IBrarerixCharge Charge { get; private set; }


        /// <summary>
        /// Gets the app newly generated current report project folder.
        /// </summary>
        /// <value>
        /// The app report project folder.
        /// </value>
        public IReportProjectFolder ReportProjectFolder => _reportProjectFolder;


        /// <summary>
        /// Gets the raster measure's report windows.
        /// </summary>
        /// <value>
        /// The raster measure's report windows.
        /// </value>
        public Window ReportWindows => _windowsReport;


        /// <summary>
        /// Called when adding Metadata of the image to be stored is requested.
        /// </summary>
        /// <param name="reportImage">Current image the User wants to add meta data to.</param>
        /// <returns>True if data was changed</returns>
        public bool AddImageReportMetadata(ReportImage reportImage)
        {
            // Modal dialog owned by the main window, centered over it and blocking it until
            // closed; ShowDialog returns a nullable bool, so only an explicit true counts and
            // cancelling or closing gives false.
            var result = new WindowReportMetaData(reportImage) { Owner = DialogViewsState.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            return result.ShowDialog() == true;
        }

        /// <summary>
        /// Called when a snapshot (image) of the UI views content
        /// should be saved for adding it to the report for presentation print outs
        /// </summary>
        /// <param name="selectedControl">The selected control from which an object have to be stored.</param>
        /// <param name="canEditImageMetaData">if set to <c>true</c> [can edit image meta data].</param>
        /// <param name="isDisplayDialogBox">if set to <c>true</c> [is display dialog box].</param>
        /// <returns></returns>
        public string AddSnapShotToReport(FrameworkElement selectedControl = null, bool canEditImageMetaData = false, bool isDisplayDialogBox = true)
        {
            // Without an explicit control the snapshot is taken of whatever the main tab control
            // currently shows; the as cast yields null if that content is not a FrameworkElement.
            selectedControl = selectedControl ?? DialogViewsState.CH17Views.TabControlMainUI.SelectedContent as FrameworkElement;
            System.Windows.Media.Brush oldBorderBrush = null;
            var oldThinkness = new Thickness(0);

            // Only Control-derived elements have a border to set; the gray 1px frame ends up in
            // the saved image, and the original values are written back only after the image is
            // added and any dialogs have closed.
            if (selectedControl is System.Windows.Controls.Control control)
            {
                oldBorderBrush = control.BorderBrush;
                oldThinkness = control.BorderThickness;
                control.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray);
                control.BorderThickness = new Thickness(1);
            }

            var mainWindowsViewModel = AppDataContext.MainViewModel as DraveLio.Extension.ViewModel.DraveLioProViewModel;
            IAppDBSettings appConfigData = mainWindowsViewModel?.BrarerixApp?.BrarerixAppConfigData;
            var currentProject = mainWindowsViewModel.BrarerixApp?.CurrentProject;
            ABrarerixCharge currentCharge = currentProject?.SelectedCharge;
            // An empty or missing device short name becomes "default", so the name always has four
            // underscore-separated parts, e.g.
            // "{projectGuid}_default_linecharts_{chargeGuid}.png".
            var currentDeviceName = string.IsNullOrEmpty(currentProject?.DeviceShortName) ? "default" : currentProject?.DeviceShortName;
            var currentChargeDisplayMode = AppDataContext.RemoveSpecialCharacters(GetChargeDisplayMode(currentCharge.DataDisplayMode), "-");
            var currentProjectCharge = $"{currentProject.GUID}_{currentDeviceName}_{currentChargeDisplayMode}_{currentCharge.GUID}.png";
            var fileNameAbsolut = System.IO.Path.Combine(appConfigData.AppImageDirectory, currentProjectCharge);

            // Every File should be unique...
            if (System.IO.File.Exists(fileNameAbsolut))
            {
                // The helper is reached only when the base name is already taken; it returns a
                // numbered variant such as "..._conf_{chargeGuid}(1).png".
                fileNameAbsolut = GetFileNameAbsolut(fileNameAbsolut);
            }

            // Saved before the ReportImage is built, so ImagePath refers to a file already
            // written.
            DraveLio.Extension.ViewModel.Utilities.ViewModelUtilities.SaveToPng(selectedControl, fileNameAbsolut);

            // Title and Footer here use the unsuffixed file name and are replaced by
            // AddHeaderAndFooterToReport in the next step; only ImagePath may carry the (n)
            // suffix.
            var reportImage = new ReportImage
            {
                Footer = System.IO.Path.GetFileName(currentProjectCharge),
                ImagePath = fileNameAbsolut,
                Title = System.IO.Path.GetFileName(currentProjectCharge)
            };

            AddHeaderAndFooterToReport(currentCharge, reportImage);

            var addToReportWasConfirmed = false;
            // When metadata editing is off, addToReportWasConfirmed stays false, which also
            // suppresses the notice below.
            if (canEditImageMetaData)
            {
                addToReportWasConfirmed = AddImageReportMetadata(reportImage);
            }

            // The image is attached whether or not the metadata dialog was confirmed.
            currentCharge.AddReportImage(reportImage);

            // The notice needs both flags, so a call with canEditImageMetaData false never shows
            // it, even when isDisplayDialogBox is true.
            if (isDisplayDialogBox && addToReportWasConfirmed)
            {
                var msgBoxTitle = Core.Resources.Resources.TextSnapShotAddToReportTitle;
                var msgBoxText = string.Format(Core.Resources.Resources.TextSnapShotAddToReportDescription, currentCharge.Name);
                MessageBoxExit.ShowWarning(msgBoxTitle, DialogViewsState.MainWindow, msgBoxText);
            }

            if (selectedControl is System.Windows.Controls.Control control1)
            {
                // The original brush is written back only when it was non-null; the thickness is
                // restored in every case.
                if (oldBorderBrush != null)
                {
                    control1.BorderBrush = oldBorderBrush;
                }
                control1.BorderThickness = oldThinkness;
            }

            // These fixed strings are assigned after AddReportImage, so the charge already holds
            // the new image when they change.
            currentCharge.CountReportImagesCount = "update-count";
            currentCharge.ChargeReportIcon = "update";
            // Returns the path actually written, which may differ from the base name by a numbered
            // suffix.
            return fileNameAbsolut;
        }


        /// <summary>
        /// Called when a Charge should added or replaced in Projects report.
        /// </summary>
        /// <param name="charge">The new charge that should be added or replaced in the report project.</param>
        /// <returns></returns>
        public async Task OnAddedChargeToSelectedReport(IBrarerixCharge charge)
        {
            // With no report window there is nothing to update, and Charge keeps its previous
            // value.
            if (_windowsReport == null)
            {
                return;
            }

            // Stored before the await, so Charge already names the new charge while the window is
            // still processing it.
            Charge = charge;

            await _windowsReport?.OnAddedChargeToSelectedReport(charge);
        }


        /// <summary>
        /// Open report for ProtocolMessungen and show the newly generated protocol.
        /// </summary>
        public void OpenBerichtsExplorerFürRastermessungen()
        {
            // The busy indicator stays on through window creation and view setup and is turned off
            // only after Show.
            DialogViewsState.EnableRadBusyIndicator(true);

            // The window is rebuilt when none exists or the app flag says it is not open, e.g.
            // after the user closed it; any previous instance is closed first.
            if (_windowsReport == null || AppDataContext.BrarerixApp.IsReportViewOpened == false)
            {
                _windowsReport?.Close();
                _windowsReport = new DraveLio.Reports.Projects.WindowMainRasterMessung();
            }

            // These handlers keep IsReportViewOpened in step with the window so the check above
            // decides correctly on the next call; they are attached on every call, including when
            // the window is reused.
            _windowsReport.Closed += delegate
            {
                AppDataContext.BrarerixApp.IsReportViewOpened = false;
            };

            _windowsReport.Loaded += delegate
            {
                AppDataContext.BrarerixApp.IsReportViewOpened = true;
            };

            // A failure while maximizing or wiring the raster views is logged and swallowed, so
            // the window is still shown, possibly without views.
            try
            {
                _windowsReport.WindowState = WindowState.Maximized;

                var rasterMessungService = DialogIoc.Instance.Resolve<IRasterMessungViewService>();
                // The resolved service fills the window's raster tab control and combo box; the
                // HistoryMessDatenView receives the grid-cell combo box as its cell index
                // selector.
                rasterMessungService.InitializeViews(_windowsReport.TabControlRaster, _windowsReport.ComboBoxRaster, new HistoryMessDatenView
                {
                    ComboBoxCellIndex = _windowsReport.ComboBoxGridCellView
                });
            }
            catch (Exception ex)
            {
                // Do nothing, if there are no views for the current protocol avalaible
                BrarerixLogger.LogBook.LogEntry("WindowMainRasterMessung(1203)", ex);
            }

            _windowsReport.Show();
            DialogViewsState.DisableRadBusyIndicator();
        }


        /// <summary>
        /// Called when the current rasterMessungreport should be opened in an extra windows.
        /// </summary>
        public void OpenReportHeader()
        {
            // Header data read through IReportService is edited in a modal window; changes are
            // accepted only when the dialog returns true, so cancelling discards them.
            var dbReportHeader = DialogIoc.Instance.Resolve<IReportService>().ReadReportConfigHeader();
            var reportHeaderWindow = new Core.UserControls.Library.Reports.WindowsReportsHeader(dbReportHeader);

            if (reportHeaderWindow.ShowDialog() == true)
            {
                reportHeaderWindow.ViewModel.AcceptChargeReportHeaderChanges();
            }
        }

        /// <summary>
        /// Called when the current Charge's default images should not be added to the moment.
        /// This would be very helpful if there are RDLX report pages created, in which there are snapshot's of a charge to be displayed
        /// but the used does not want to display a snapshot of the current sensors configurations.
        /// </summary>
        public void RemoveDefaultSnapShotReportImages()
        {
            var mainWindowsViewModel = AppDataContext.MainViewModel as DraveLio.Extension.ViewModel.DraveLioProViewModel;
            var selectedCharge = mainWindowsViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            // Clears the default images of the currently selected charge, after which the same
            // notice is shown every time.
            selectedCharge.ReportDefaultImages.ClearDefaultReportImages();

            var msgBoxTitle = Core.Resources.Resources.TextDialogBoxRemoveDefaultImagesTitle;
            var msgBoxText = Core.Resources.Resources.TextDialogBoxRemoveDefaultImagesDescription;
            MessageBoxExit.ShowWarning(msgBoxTitle, DialogViewsState.MainWindow, msgBoxText);
        }


        #region Helper

        /// <summary>
        /// Finds a free name by inserting (n) before the extension. Trace for "dir\a_b.png":
        /// GetNextIndex returns 1 and leaves the base "a_b"; the loop then checks "a_b.png",
        /// "a_b(1).png", "a_b(2).png" and so on, returning the first that does not exist.
        /// </summary>
        private static string GetFileNameAbsolut(string fileNameAbsolut)
        {
            bool found = false;
            var ext = System.IO.Path.GetExtension(fileNameAbsolut);
            var path = System.IO.Path.GetDirectoryName(fileNameAbsolut);
            var file = System.IO.Path.GetFileName(fileNameAbsolut);

            var newFileName = System.IO.Path.GetFileNameWithoutExtension(file);
            int indx = GetNextIndex(System.IO.Path.GetFileNameWithoutExtension(fileNameAbsolut), ref newFileName);

            while (!found)
            {
                fileNameAbsolut = System.IO.Path.Combine(path, file);
                if (System.IO.File.Exists(fileNameAbsolut))
                {
                    // The first pass checks the unchanged name, and later passes use the base from
                    // GetNextIndex, so "img (3).png" is followed by "img(3).png", then
                    // "img(4).png".
                    file = $"{newFileName}({indx}){ext}";
                    indx++;

                    // Once the index passes 100 the loop stops, and the last checked path, which
                    // exists, is returned.
                    if (indx > 100)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            return fileNameAbsolut;
        }

        /// <summary>
        /// Reads the number between the first "(" and first ")". For "img (3)", start is 4 and end
        /// is 6; the base becomes "img" because startIndx - 1 also drops the space, and 3 is
        /// returned. Without both parentheses it returns 1 and leaves the base unchanged. int.Parse
        /// throws a FormatException if the enclosed text is not an integer.
        /// </summary>
        private static int GetNextIndex(string fileName, ref string newFileName)
        {
            var startIndx = fileName.IndexOf("(");
            var endIndx = fileName.IndexOf(")");

            if (startIndx == -1 || endIndx == -1)
            {
                return 1;
            }

            newFileName = fileName.Substring(0, startIndx - 1);
            return int.Parse(fileName.Substring(startIndx + 1, endIndx - startIndx - 1).Trim());
        }

        /// <summary>
        /// Picks title and footer resource texts by display mode, each formatted with the charge
        /// name; RawData and any mode not listed keep the sensor-configuration texts set first.
        /// </summary>
        private void AddHeaderAndFooterToReport(ABrarerixCharge charge, ReportImage reportImage)
        {
            var title = string.Format(Core.Resources.Resources.TextSensorConfigurationSnapshotTitle, charge.Name);
            var footer = string.Format(Core.Resources.Resources.TextSensorConfigurationSnapshotDescription, charge.Name);

            if (charge.DataDisplayMode == EDataDisplayMode.RawData)
            {
                title = string.Format(Core.Resources.Resources.TextSensorConfigurationSnapshotTitle, charge.Name);
                footer = string.Format(Core.Resources.Resources.TextSensorConfigurationSnapshotDescription, charge.Name);
            }
            else if (charge.DataDisplayMode == EDataDisplayMode.Linecharts)
            {
                title = string.Format(Core.Resources.Resources.TextLineChartSnapshotTitle, charge.Name);
                footer = string.Format(Core.Resources.Resources.TextLineChartSnapshotDescription, charge.Name);
            }
            else if (charge.DataDisplayMode == EDataDisplayMode.InverseBarcharts)
            {
                title = string.Format(Core.Resources.Resources.TextBarChartSnapshotTitle, charge.Name);
                footer = string.Format(Core.Resources.Resources.TextBarChartSnapshotDescription, charge.Name);
            }
            else if (charge.DataDisplayMode == EDataDisplayMode.RasterMeasure)
            {
                title = string.Format(Core.Resources.Resources.TextGridMeasurementSnapshotTitle, charge.Name);
                footer = string.Format(Core.Resources.Resources.TextGridMeasurementSnapshotDescription, charge.Name);
            }
            else if (charge.DataDisplayMode == EDataDisplayMode.Boxplot)
            {
                title = string.Format(Core.Resources.Resources.TextBoxplotSnapshotTitle, charge.Name);
                footer = string.Format(Core.Resources.Resources.TextBoxplotSnapshotDescription, charge.Name);
            }

            reportImage.Title = title;
            reportImage.Footer = footer;
        }


        /// <summary>
        /// Maps the display mode to the token in the snapshot file name. RasterMeasure and every
        /// unlisted mode share "data", so their snapshots of the same charge get the same base name
        /// and differ only by the numbered suffix.
        /// </summary>
        private string GetChargeDisplayMode(EDataDisplayMode displayMode)
        {
            switch (displayMode)
            {
                case EDataDisplayMode.RawData:
                    {
                        return "conf";
                    }
                case EDataDisplayMode.Linecharts:
                    {
                        return "linecharts";
                    }
                case EDataDisplayMode.InverseBarcharts:
                    {
                        return "barchart";
                    }
                case EDataDisplayMode.Boxplot:
                    {
                        return "boxplot";
                    }
                default:
                    {
                        return "data";
                    }
            }
        }

        #endregion Helper

        #endregion Public Properties
    } // end class
}
