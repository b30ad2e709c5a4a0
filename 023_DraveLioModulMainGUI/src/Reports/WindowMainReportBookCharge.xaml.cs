using System.Windows;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// The report of the selected charge (005 BrarerixReportBook) in the report viewer.
    /// </summary>
    public partial class WindowMainReportBookCharge : Window
    {
        public WindowMainReportBookCharge()
        {
            InitializeComponent();
            reportViewerCharge.ReportSource = new Telerik.Reporting.TypeReportSource { TypeName = typeof(DraveLio.Reports.ReportBook.BrarerixReportBook).AssemblyQualifiedName };
            Loaded += (s, args) =>
            {
                IsOpened = true;
                reportViewerCharge.ExportEnd += (senderEnd, argsEnd) =>
                {
                    var fileName = argsEnd.DocumentName + argsEnd.DocumentExtension;
                    AppDataContext.BrarerixApp.TextStatusBarMessage = string.Format(DraveLio.Core.Resources.Resources.TextFileWillBeExportToDescription, fileName);
                };
            };
            Closed += (s, args) => IsOpened = false;
        }

        /// <summary>
        /// True from the window's loading until it is closed.
        /// </summary>
        public bool IsOpened { get; private set; }
    }
}
