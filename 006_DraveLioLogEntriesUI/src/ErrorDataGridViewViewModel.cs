/*
 * Loads one month of error log entries and exports them to CSV or Excel. Init first runs the S3
 * service's two downloads for that month. It then reads the entries from LogBook on a worker
 * thread and assigns them to LogsEntries, which notifies the bound grid. Both export commands show
 * a save dialog and flatten the current entries with ToDataTable before handing the table to the
 * export service. The nested SubAction and SubItemAction classes and the two comparers group
 * LogAction records by online state, workspace or app version.
 */
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Aws.Core;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DraveLio.UIs.Interfaces;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LogEntriesUI
{

    public class ErrorDataGridViewViewModel : BindableBase
    {
        private readonly IAmazonS3ClientService _awsService;
        private readonly IExportMessdatenService _exportServer;
        private LogEntries m_entries = new LogEntries();
        private readonly IEqualityComparer<LogAction> appVersionComparer;
        private readonly IEqualityComparer<LogAction> comparerWorkspace;

        public ErrorDataGridViewViewModel()
        {
            // Both services come from DialogIoc when the view model is built, so their bindings
            // must already be registered before the window is created.
            _awsService = DialogIoc.Instance.Resolve<IAmazonS3ClientService>();
            _exportServer = DialogIoc.Instance.Resolve<IExportMessdatenService>();
            // Both commands can always execute; their handlers check nothing before showing the
            // dialog.
            this.SaveToExcelCommand = new BrarerixDelegateCommand(this.ExecuteSaveToExcelCommand, p => true);
            this.SaveToCsvCommand = new BrarerixDelegateCommand(this.ExecuteSaveToCsvCommand, p => true);
            comparerWorkspace = new WorkSpaceComparer();
            appVersionComparer = new AppVersionComparer();
        }
        /// <summary>
        /// This resolves from the container on every read. LogActionsModule binds the repository in
        /// singleton scope, so each read returns the same instance and its cached list.
        /// </summary>
        public IDraveLioProLogActionsRepository ActionsRepository => DialogIoc.Instance.Resolve<IDraveLioProLogActionsRepository>();
        public LogEntries LogsEntries
        {
            get => m_entries;
            set
            {
                // SetProperty raises the change notification, which is what makes the grid refresh
                // when Init swaps in a new month.
                SetProperty(ref m_entries, value);
            }
        }
        public BrarerixDelegateCommand SaveToCsvCommand { get; }
        public BrarerixDelegateCommand SaveToExcelCommand { get; }
        /// <summary>
        /// Builds one column for each public property of T. Guid is left out, matched
        /// case-insensitively. detailsException is replaced by one column for each ErrorDetails
        /// property. Nullable property types are unwrapped because DataTable columns cannot be
        /// Nullable&lt;T&gt;, and null values are stored as DBNull.
        /// </summary>
        public static DataTable ToDataTable<T>(IList<T> data)
        {

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable dataTable = new DataTable();
            foreach (PropertyDescriptor prop in props)
                if (!string.Equals(prop.Name, nameof(LogEntry.Guid), StringComparison.OrdinalIgnoreCase))
                {
                    if (prop.Name != nameof(LogEntry.detailsException))
                        dataTable.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                    else if (prop.Name == nameof(LogEntry.detailsException))
                    {
                        // If ErrorDetails had two properties, the table would get those two
                        // columns where detailsException stood. Their names must differ from the
                        // other column names, because DataTable rejects duplicate column names.
                        foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(typeof(ErrorDetails)))
                        {
                            dataTable.Columns.Add(item.Name, Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType);
                        }
                    }
                }
            foreach (var item in data)
            {
                var row = dataTable.NewRow();
                foreach (PropertyDescriptor prop in props)
                    if (!string.Equals(prop.Name, nameof(LogEntry.Guid), StringComparison.OrdinalIgnoreCase))
                    {
                        if (prop.Name != nameof(LogEntry.detailsException))
                            row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                        else
                        {
                            // Rows are filled in the same property order as the columns. The
                            // nested values are read from each entry's detailsException after
                            // casting the item to LogEntry.
                            foreach (PropertyDescriptor item2 in TypeDescriptor.GetProperties(typeof(ErrorDetails)))
                            {
                                LogEntry logEntry = (object)item as LogEntry;
                                row[item2.Name] = item2.GetValue((logEntry != null) ? logEntry.detailsException : null) ?? DBNull.Value;
                            }
                        }
                    }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }
        /// <summary>
        /// Holds per-action totals for a group of LogAction records. The two static helpers split a
        /// group by IsOnlineVersion, so their two counts add up to the group's size.
        /// </summary>
        public class SubAction
        {
            public string ActionName { get; internal set; }
            public List<LogAction> Actions { get; set; }
            public int Count { get; internal set; }
            public int IsOfflineCount { get; internal set; }
            public int IsOnlineCount { get; internal set; }

            internal static int GetCountIsOffLine(IGrouping<object, LogAction> cl)
            {
                return cl.Where((LogAction item) => !item.IsOnlineVersion).ToList().Count;
            }

            internal static int GetCountIsOnline(IGrouping<object, LogAction> cl)
            {
                return cl.Where((LogAction item) => item.IsOnlineVersion).ToList().Count;
            }
        }
        public class SubItemAction
        {
            public EActionType Action { get; internal set; }
            public string ActionName { get; internal set; }
            public IEnumerable<LogAction> AppVersion { get; internal set; }
            public string AppVersionName => GetAppVersion(AppVersion);
            public int Count { get; internal set; }
            public DateTime CreatedAt { get; internal set; }
            public string Message { get; internal set; }
            public int OfflineCount { get; internal set; }
            public int OnlineCount { get; internal set; }
            public IEnumerable<LogAction> Workspace { get; internal set; }
            public string WorkspaceName => GetWorkspace(Workspace);
            /// <summary>
            /// Joins the AppVersion of every item, each with a leading comma. Two items with
            /// versions 1 and 2 give ",1,2", and an empty sequence gives "". GetWorkspace builds
            /// the same pattern from WorkSpace.
            /// </summary>
            public string GetAppVersion(IEnumerable<LogAction> workspace)
            {
                string lines = "";
                workspace.ToList().ForEach(item => lines += "," + item.AppVersion.ToString());
                return lines;
            }

            public string GetWorkspace(IEnumerable<LogAction> workspace)
            {
                string lines = "";
                workspace.ToList().ForEach(item => lines += "," + item.WorkSpace.ToString());
                return lines;
            }

            /// <summary>
            /// Month is written as month and year joined by a hyphen, without zero padding, so a
            /// date in March gives "3-" followed by the year.
            /// </summary>
            public override string ToString()
            {
                return SerializerUtils.JsonSerializer(new
                {
                    Action,
                    ActionName,
                    Month = $"{CreatedAt.Month}-{CreatedAt.Year}",
                    AppVersionName,
                    WorkspaceName,
                    Count,
                    OnlineCount,
                    OfflineCount,
                    Message
                });
            }
        }

        /// <summary>
        /// The busy indicator is switched off after the try/catch, so it is turned off whether
        /// loading succeeds or fails. On failure the exception is logged and not rethrown, and
        /// LogsEntries keeps the previous month's entries.
        /// </summary>
        public async Task Init(DateTime startDateTime)
        {
            try
            {
                DialogViewsState.EnableRadBusyIndicator();
                await _awsService.DownloadErrorLogsAsync();
                await _awsService.DownloadLogActionsObjectAsync(startDateTime);
                // Reading the entries runs on the thread pool to keep the UI responsive. The
                // assignment happens after the await, back on the caller's context.
                LogsEntries = await Task.Run(() => LogBook.GetLogEntries(startDateTime));

            }
            catch (Exception ex)
            {
                LogBook.LogEntry(nameof(Init) + "(DateTime-startDateTime)", ex);
            }
            DialogViewsState.DisableRadBusyIndicator();
        }
        private async void ExecuteSaveToCsvCommand(object obj)
        {
            System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            SaveFileDialog.Filter = "Csv Files|*.csv";
            SaveFileDialog.Title = "In csv Speichern";
            SaveFileDialog.FileName = $"Csv-ErrorLogs";
            if (SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The export always covers the whole of the currently loaded month, whatever the
                // grid shows. If the dialog is cancelled, nothing is written.
                DataTable dt = ToDataTable(LogsEntries.Entries);
                dt.TableName = $"ErrorLogs";
                await _exportServer.ExportDatatableToCsvFileAsync(dt, SaveFileDialog.FileName);
            }
        }

        private async void ExecuteSaveToExcelCommand(object obj)
        {
            System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            SaveFileDialog.Filter = "xlsx Excel Files|*.xlsx";
            SaveFileDialog.Title = "In Excel Speichern";
            SaveFileDialog.FileName = $"ErrorLogs";
            if (SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DataTable dt = ToDataTable(LogsEntries.Entries);
                dt.TableName = $"ErrorLogs";
                await _exportServer.ExportDatatableToExcelAsync(dt, SaveFileDialog.FileName);
            }
            await Task.CompletedTask;
        }
    }
    /// <summary>
    /// Treats two LogAction records as equal when their WorkSpace values are equal. The hash is
    /// taken from the same field, so this comparer fits Distinct and GroupBy.
    /// </summary>
    public class WorkSpaceComparer : IEqualityComparer<LogAction>
    {
        public bool Equals(LogAction x, LogAction y)
        {
            return x.WorkSpace == y.WorkSpace;
        }
        public int GetHashCode(LogAction obj)
        {
            return obj.WorkSpace.GetHashCode();
        }
    }

    /// <summary>
    /// The same pattern as WorkSpaceComparer, keyed on AppVersion instead.
    /// </summary>
    public class AppVersionComparer : IEqualityComparer<LogAction>
    {
        public bool Equals(LogAction x, LogAction y)
        {
            return x.AppVersion == y.AppVersion;
        }
        public int GetHashCode(LogAction obj)
        {
            return obj.AppVersion.GetHashCode();
        }
    }
}
