using System;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;

namespace DraveLio.Core.UserControls.Library.LogBookViewerUI
{
    /// <summary>
    /// The log book entries of the current month.
    /// </summary>
    public partial class LogBookViewer : UserControl
    {
        public LogBookViewer()
        {
            InitializeComponent();
            var monthStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dataGridLogBook.ItemsSource = BrarerixLogger.LogBook.GetLogEntries(monthStart)?.Entries;
        }
    }
}
