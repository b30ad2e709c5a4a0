/*
 * View model of the export settings dialog that chooses which sections a report contains. The
 * constructor reads the global report section settings into local include flags. It then derives
 * which options are visible from the charge held by the charge report service, with three cases:
 * no charge, a charge with a GRID file, or any other charge. The flags stay local until the accept
 * command copies them back into the same global settings, publishes a template change through the
 * report common service and refreshes the viewer. The one exception is a missing charge, which
 * clears the box plot and bar chart settings in the global object at once.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.UIs.Interfaces.Services;
using Telerik.ReportViewer.Wpf;

namespace DraveLio.Modul.MainGUI.Reports;

public class WindowExportSettingsVm : BindableBase
{
    #region members

    /// <summary>
    /// The viewer that is refreshed after the settings are accepted.
    /// </summary>
    private readonly ReportViewer _reportViewer;
    private bool _includeBarChart;
    private bool _includeBilderMetaDaten;
    private bool _includeBoxPlotChart;
    private bool _includeConfigImage;
    private bool _includeConfigMetaDaten;
    private bool _includeDataTable;
    private bool _includeLinienDiagram;
    private bool _includeMessdatenStatistik;
    private bool _isBalkenDiagrammVisible;
    private bool _isBoxPlotMenuItemVisible;
    private bool _isIncludeBoxPlotChartVisible;
    private bool _isLineChartVisible;
    private bool _isGridMeasurementChartVisible;
    private bool _includeGridMeasurement;
    private ABrarerixCharge _lastSelectedCharge;

    #endregion members

    #region ctor

    public WindowExportSettingsVm(ReportViewer reportViewer)
    {
        _reportViewer = reportViewer;

        // Either part of this chain may be null; every later access to settings is guarded.
        var settings = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings;
        var charge = DialogIoc.Instance.Resolve<IChargeReportService>().Charge as ABrarerixCharge;

        // These are defaults, and the charge checks below narrow them.
        IsBalkenDiagrammVisible = true;
        IsBoxPlotMenuItemVisible = true;
        IsIncludeBoxPlotChartVisible = true;

        // With no charge, the box plot and bar chart flags are cleared directly in the global
        // settings before they are copied into the local flags further down. The dialog therefore
        // opens with both unchecked, and they stay cleared even if accept is never run.
        if (charge == null)
        {
            if (settings != null)
            {
                settings.IncludeBoxPlotChart = false;
                settings.IncludeBarChart = false;
            }
            IsBoxPlotMenuItemVisible = false;
        }

        // A charge with a GRID file hides the box plot menu, the box plot include option, the bar
        // chart and the line chart, and shows the grid measurement chart. For example, a GRID
        // charge in mode MM_4_RASTER_BLODCK_STROM ends with IsIncludeBoxPlotChartVisible and
        // IsGridMeasurementChartVisible true and the other three visibility flags false.
        if (charge != null && charge.IsGRIDFileExists)
        {
            IsBoxPlotMenuItemVisible = false;
            IsIncludeBoxPlotChartVisible = false;
            IsBalkenDiagrammVisible = false;
            IsLineChartVisible = false;
            IsGridMeasurementChartVisible = true;

            if (charge.MessModus is EMeasMode.MM_4_RASTER_BLODCK_STROM or EMeasMode.MM_2_DREHFELD_PRIMAEREINKAPSELUNG)
            {
                IsIncludeBoxPlotChartVisible = true;
            }
        }
        else
        {
            // This branch is reached both with no charge and with a charge lacking a GRID file:
            // the line chart is shown and the grid chart hidden.
            IsLineChartVisible = true;
            IsGridMeasurementChartVisible = false;
        }

        // The visibility flags do not alter these values, and accept writes every include flag
        // back whether or not its option is shown.
        if (settings != null)
        {
            IncludeConfigImage = settings.IncludeConfigImage;
            IncludeConfigMetaDaten = settings.IncludeConfigMetaDaten;
            IncludeBilderMetaDaten = settings.IncludeBilderMetaDaten;

            IncludeGridMeasurement = settings.IncludeGridMeasurement;
            IncludeLinienDiagram = settings.IncludeLinienDiagram;

            IncludeMessdatenStatistik = settings.IncludeMessdatenStatistik;
            IncludeDataTable = settings.IncludeDataTable;
            IncludeBarChart = settings.IncludeBarChart;
            IncludeBoxPlotChart = settings.IncludeBoxPlotChart;
        }

        AcceptCommand = new BrarerixDelegateCommand(
            DoAcceptComamnd,
            p =>
            {
                return true;
            }
        );
    }

    #endregion ctor

    #region properties

    /// <summary>
    /// Always executable, because its can-execute check returns true.
    /// </summary>
    public BrarerixDelegateCommand AcceptCommand { get; }

    /// <summary>
    /// Each include flag below is loaded from and written back to the global report section setting
    /// of the same name, and its setter stores the value through SetProperty.
    /// </summary>
    public bool IncludeBarChart
    {
        get
        {
            return _includeBarChart;
        }
        set
        {
            SetProperty(ref _includeBarChart, value);
        }
    }

    public bool IsLineChartVisible
    {
        get
        {
            return _isLineChartVisible;
        }
        set
        {
            SetProperty(ref _isLineChartVisible, value);
        }
    }

    public bool IsGridMeasurementChartVisible
    {
        get
        {
            return _isGridMeasurementChartVisible;
        }
        set
        {
            SetProperty(ref _isGridMeasurementChartVisible, value);
        }
    }

    public bool IncludeBilderMetaDaten
    {
        get
        {
            return _includeBilderMetaDaten;
        }
        set
        {
            SetProperty(ref _includeBilderMetaDaten, value);
        }
    }

    public bool IncludeBoxPlotChart
    {
        get
        {
            return _includeBoxPlotChart;
        }
        set
        {
            SetProperty(ref _includeBoxPlotChart, value);
        }
    }

    public bool IncludeConfigImage
    {
        get
        {
            return _includeConfigImage;
        }
        set
        {
            SetProperty(ref _includeConfigImage, value);
        }
    }

    public bool IncludeConfigMetaDaten
    {
        get
        {
            return _includeConfigMetaDaten;
        }
        set
        {
            SetProperty(ref _includeConfigMetaDaten, value);
        }
    }

    public bool IncludeDataTable
    {
        get
        {
            return _includeDataTable;
        }
        set
        {
            SetProperty(ref _includeDataTable, value);
        }
    }

    /// <summary>
    /// Include Linien Charts to Report
    /// </summary>
    public bool IncludeLinienDiagram
    {
        get
        {
            return _includeLinienDiagram;
        }
        set
        {
            SetProperty(ref _includeLinienDiagram, value);
        }
    }

    public bool IncludeGridMeasurement
    {
        get
        {
            return _includeGridMeasurement;
        }
        set
        {
            SetProperty(ref _includeGridMeasurement, value);
        }
    }

    public bool IncludeMessdatenStatistik
    {
        get
        {
            return _includeMessdatenStatistik;
        }
        set
        {
            SetProperty(ref _includeMessdatenStatistik, value);
        }
    }

    /// <summary>
    /// The visibility properties are set only in the constructor from the charge checks and are
    /// never saved to settings.
    /// </summary>
    public bool IsBalkenDiagrammVisible
    {
        get
        {
            return _isBalkenDiagrammVisible;
        }
        set
        {
            SetProperty(ref _isBalkenDiagrammVisible, value);
        }
    }

    public bool IsBoxPlotMenuItemVisible
    {
        get
        {
            return _isBoxPlotMenuItemVisible;
        }
        set
        {
            SetProperty(ref _isBoxPlotMenuItemVisible, value);
        }
    }

    public bool IsIncludeBoxPlotChartVisible
    {
        get
        {
            return _isIncludeBoxPlotChartVisible;
        }
        set
        {
            SetProperty(ref _isIncludeBoxPlotChartVisible, value);
        }
    }

    #endregion properties

    #region methods

    /// <summary>
    /// Writes all nine include flags back; the template change is published and the viewer
    /// refreshed even when settings is null.
    /// </summary>
    private void DoAcceptComamnd(object obj)
    {
        var settings = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings;

        if (settings != null)
        {
            settings.IncludeConfigImage = IncludeConfigImage;
            settings.IncludeConfigMetaDaten = IncludeConfigMetaDaten;
            settings.IncludeBilderMetaDaten = IncludeBilderMetaDaten;
            settings.IncludeLinienDiagram = IncludeLinienDiagram;
            settings.IncludeGridMeasurement = IncludeGridMeasurement;

            settings.IncludeMessdatenStatistik = IncludeMessdatenStatistik;
            settings.IncludeDataTable = IncludeDataTable;
            settings.IncludeBarChart = IncludeBarChart;
            settings.IncludeBoxPlotChart = IncludeBoxPlotChart;
        }

        // Publishing comes after the write-back, so anything reacting to it already sees the new
        // flags.
        DialogIoc.Instance.Resolve<IReportCommonService>().PublishReportTemplateDataChanged();

        _reportViewer.RefreshReport();
    }

    #endregion methods
}
