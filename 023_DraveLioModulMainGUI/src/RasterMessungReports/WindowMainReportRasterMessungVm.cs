/*
 * View model for the raster measurement report window. It resolves the report common service once
 * and keeps the viewer and the report project that is selected at construction. It offers three
 * commands that each open a dialog, refresh the viewer and recompute the header text from that
 * project. Header and footer edits are also serialized with the application metadata, and the
 * report parameters are rebuilt before the refresh.
 */
using System.Windows;

using DraveLio.Core.UserControls.Library.Reports;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;

using Telerik.ReportViewer.Wpf;

namespace DraveLio.Modul.MainGUI.RasterMessungReports;

public class WindowMainReportRasterMessungVm : BindableBase
{
    private readonly ReportViewer _reportViewerRaster;
    /// <summary>
    /// Captured once, because the field is readonly; a later change of the selected report project
    /// in the service does not reach the header text.
    /// </summary>
    private readonly IProjectReport _projectReport;

    private readonly IReportCommonService _reportCommonService = null;

    private string _textGenerierterReport = "";

    public WindowMainReportRasterMessungVm(ReportViewer reportViewerRaster)
    {
        _reportCommonService = DialogIoc.Instance.Resolve<IReportCommonService>();
        _reportViewerRaster = reportViewerRaster;
        _projectReport = _reportCommonService.ReportProjectFolder?.SelectedReportProject;

        EditReportHeaderFooterCommand = new BrarerixDelegateCommand(
            DoEditReportHeaderFooterCommand,
            p =>
            {
                return true;
            }
        );

        EditChargeMetaDataCommand = new BrarerixDelegateCommand(
            ExecuteEditChargeMetaDataCommand,
            p =>
            {
                return true;
            }
        );

        SettingsChargeCommand = new BrarerixDelegateCommand(
            ExecuteSettingsChargeCommand,
            p =>
            {
                return true;
            }
        );

        UpdateReportHeader();

        _reportViewerRaster.ExportEnd += (sender, args) =>
        {

        };
    }

    private void UpdateReportHeader()
    {
        // The ?? operator binds looser than +, so a project name is used on its own. Only when the
        // project or its name is null does the header become " - " followed by the localized grid
        // measurement text.
        TextGenerierterReport = _projectReport?.Name ?? " - " + Core.Resources.Resources.TextGridMeasurementReport;
    }

    public BrarerixDelegateCommand EditChargeMetaDataCommand { get; }

    public BrarerixDelegateCommand EditReportHeaderFooterCommand { get; }

    public BrarerixDelegateCommand SettingsChargeCommand { get; }

    public string TextGenerierterReport
    {
        get
        {
            return _textGenerierterReport;
        }
        set
        {
            SetProperty(ref _textGenerierterReport, value);
        }
    }

    /// <summary>
    /// Opens the report project metadata editor; the await means the extra refresh and the header
    /// update run only after that editor's save and refresh have completed.
    /// </summary>
    private async void ExecuteEditChargeMetaDataCommand(object obj)
    {
        await ReportUtils.EditRasterMessungMetaData(_reportViewerRaster);
        _reportViewerRaster.RefreshReport();
        UpdateReportHeader();
    }

    private void ExecuteSettingsChargeCommand(object obj)
    {
        // Settings are applied inside the dialog helper only on confirmation, while the refresh
        // and the header update run in either case.
        _reportViewerRaster.EditGridMeasurementReportSettings();
        _reportViewerRaster.RefreshReport();
        UpdateReportHeader();
    }


    private async void DoEditReportHeaderFooterCommand(object obj)
    {
        var editReportHeader = new WindowsReportsHeader(DialogIoc.Instance.Resolve<IReportService>().ReadReportConfigHeader())
        {
            Owner = Window.GetWindow(_reportViewerRaster),
            WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        bool? result = editReportHeader.ShowDialog();

        if (result == true)
        {
            // The order is: accept into the header configuration, persist the application
            // metadata, rebuild the report parameters, then refresh. A cancelled dialog changes
            // nothing.
            editReportHeader.ViewModel.AcceptRasterReportHeaderChanges();

            await DialogViewsState.ExecuteSerializeAppWithMetaDataAsync();

            _reportViewerRaster.ReportSource.Parameters.UpdateParameters();
            _reportViewerRaster.RefreshReport();
            UpdateReportHeader();
        }
    }
}
