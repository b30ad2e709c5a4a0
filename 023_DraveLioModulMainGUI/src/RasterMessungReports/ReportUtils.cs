/*
 * Extension methods that let a Telerik ReportViewer open modal editing dialogs centred on its own
 * window and, after the user confirms, push the edits into the model and redraw the report. Export
 * and grid measurement settings are applied by their dialogs' own view models. The two metadata
 * editors write names and descriptions back to the selected report project or charge, persist them
 * asynchronously and then call RefreshReport. A cancelled metadata dialog changes nothing.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using DraveLio.Core.UserControls.Library.ChargeViews;
using DraveLio.Core.UserControls.Library.Reports;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.UIs.Interfaces;

using Telerik.ReportViewer.Wpf;

using static DraveLio.Interfaces.V1.BrarerixLogger.LogBook;

namespace DraveLio.Modul.MainGUI.RasterMessungReports;

public static class ReportUtils
{
    public static void EditReportSettings(this ReportViewer reportViewer)
    {
        var exportSettingsWindows = new WindowExportSettings
        {
            Owner = Window.GetWindow(reportViewer),
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            DataContext = new WindowExportSettingsVm(reportViewer)
        };

        // The dialog result is discarded because the view model's accept command already writes
        // the settings and refreshes the viewer.
        _ = exportSettingsWindows.ShowDialog();
    }

    public static void EditGridMeasurementReportSettings(this ReportViewer reportViewer)
    {
        var exportSettingsWindows = new WindowsGridMeasurementSettings(reportViewer)
        {
            Owner = Window.GetWindow(reportViewer),
            WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        // Only a confirmed dialog updates the report section; a cancel or a close returns false or
        // null and skips it.
        if (exportSettingsWindows.ShowDialog() == true)
        {
            exportSettingsWindows.ViewModel.UpdateReportSection();
        }
    }

    public static async Task EditRasterMessungMetaData(this ReportViewer reportViewer)
    {
        var window = new WindowReportProjectMetaData
        {
            Owner = Window.GetWindow(reportViewer),
            WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        if (window.ShowDialog() == true)
        {
            // Exceptions from saving or refreshing are logged and swallowed here, so the awaiting
            // caller never sees them.
            try
            {
                await UpdateReportProjectAndRefreshAsync(reportViewer, window);
            }
            catch (Exception e)
            {
                LogEntry("EditRasterMessungMetaData(10003(CAC40)", e);
            }
        }
    }

    /// <summary>
    /// Copies name and description from the dialog's view model onto the selected report project
    /// and saves it before the report parameters are rebuilt. With no selected project nothing is
    /// saved, but the parameters are still updated and the report is refreshed.
    /// </summary>
    private static async Task UpdateReportProjectAndRefreshAsync(ReportViewer reportViewer, WindowReportProjectMetaData windows)
    {
        var project = DialogIoc.Instance.Resolve<IReportCommonService>().ReportProjectFolder?.SelectedReportProject;
        if (project != null)
        {
            project.Name = windows.ViewModel.ReportProjectName;
            project.Description = windows.ViewModel.ReportProjectDescription;
            await project.SerializeProjectAsync();
        }

        reportViewer.ReportSource.Parameters.UpdateRasterMessungParameters();

        reportViewer.RefreshReport();
    }

    public static async Task EditChargeMetaData(this ReportViewer reportViewer)
    {
        // The project GUID and the charge are captured before the dialog opens; after confirmation
        // both are looked up again by GUID, so the edit lands on the model objects the application
        // holds.
        var appGuid = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.InternalGUID;

        var charge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;
        var window = new WindowChargeMetaData(charge?.Name, charge?.Description, charge?.DocumentXaml)
        {
            Owner = Window.GetWindow(reportViewer),
            WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        if (window.ShowDialog() == true)
        {
            var projekt = (AppDataContext.BrarerixApp as ABrarerixApplication)?.FindBrarerixProjectByInternalGuid(appGuid);

            // Without a selected charge no model is changed, yet the application is still
            // serialized and the report refreshed.
            if (charge != null)
            {
                var chargeModel = (AppDataContext.BrarerixApp as ABrarerixApplication)?.FindChargeByInternalGuid(charge.InternalGUID);

                if (chargeModel != null)
                {
                    chargeModel.Name = window.ViewModel.ChargeName;
                    chargeModel.Description = window.ViewModel.ShortDescription;
                    chargeModel.DocumentXaml = window.ViewModel.LongDescription;
                    projekt?.UpdateChargeMetaData(chargeModel);
                }
            }

            await DialogViewsState.ExecuteSerializeAppWithMetaDataAsync();
            reportViewer.RefreshReport();
        }
    }
}
