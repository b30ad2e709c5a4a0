/*
 * Window hosting the raster measurement report: the constructor binds the viewer to the report
 * book type by its assembly-qualified name. Once the window is loaded, it reports finished exports
 * in the status bar and attaches the view model that drives the viewer.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using System.Windows;
using System.Windows.Markup;

namespace DraveLio.Modul.MainGUI.RasterMessungReports;

/// <summary>
/// Interaction logic for WindowMainReportRasterMessung.xaml
/// </summary>
public partial class WindowMainReportRasterMessung : Window
{

    public WindowMainReportRasterMessung()
    {
        InitializeComponent();
        reportViewerRasterMessung.ReportSource = new Telerik.Reporting.TypeReportSource { TypeName = typeof(DraveLio.Reports.ReportBookRaster.RasterMessungReportBook).AssemblyQualifiedName };

        Loaded += (s, args) =>
        {
            reportViewerRasterMessung.ExportEnd += (senderEnd, argsEnd) =>
            {
                // Name and extension are joined as given and inserted into the localized status
                // text.
                var fileName = argsEnd.DocumentName + argsEnd.DocumentExtension;
                AppDataContext.BrarerixApp.TextStatusBarMessage = string.Format(DraveLio.Core.Resources.Resources.TextFileWillBeExportToDescription, fileName);
            };

            DataContext = new WindowMainReportRasterMessungVm(reportViewerRasterMessung);
        };
    }
}
