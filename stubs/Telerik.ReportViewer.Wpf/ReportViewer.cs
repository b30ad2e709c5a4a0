// Stands in for Telerik.ReportViewer.Wpf.ReportViewer: a plain WPF control that holds the report source
// the program gives it. It renders, prints and exports nothing; RefreshReport makes the report document
// again from its source (as the real viewer does), so a report book reads the current settings.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Reporting;

namespace Telerik.ReportViewer.Wpf
{
    public class ExportEndEventArgs : EventArgs
    {
        public ExportEndEventArgs(string documentName, string documentExtension)
        {
            DocumentName = documentName;
            DocumentExtension = documentExtension;
        }

        public string DocumentName { get; }
        public string DocumentExtension { get; }
    }

    public class ReportViewer : Control
    {
        public static readonly DependencyProperty ReportSourceProperty = DependencyProperty.Register(
            nameof(ReportSource), typeof(ReportSource), typeof(ReportViewer),
            new PropertyMetadata(null, (d, e) => ((ReportViewer)d).RefreshReport()));

        public ReportSource ReportSource
        {
            get => (ReportSource)GetValue(ReportSourceProperty);
            set => SetValue(ReportSourceProperty, value);
        }

        /// <summary>The document made from <see cref="ReportSource"/> by the last refresh.</summary>
        public IReportDocument Document { get; private set; }

        public event EventHandler<ExportEndEventArgs> ExportEnd;

        public void RefreshReport()
        {
            switch (ReportSource)
            {
                case TypeReportSource typeSource:
                    Document = typeSource.CreateDocument();
                    break;
                case InstanceReportSource instanceSource:
                    Document = instanceSource.ReportDocument;
                    break;
                default:
                    Document = null;
                    break;
            }
        }

        /// <summary>Raises <see cref="ExportEnd"/> as the viewer's export button does once a file is written.</summary>
        protected void OnExportEnd(string documentExtension) =>
            ExportEnd?.Invoke(this, new ExportEndEventArgs(Document?.DocumentName, documentExtension));
    }
}
