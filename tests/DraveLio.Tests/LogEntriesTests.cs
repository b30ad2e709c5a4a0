using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Aws.Core;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.LogEntriesUI;
using DraveLio.Stubs.S3;
using Newtonsoft.Json;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class LogEntriesTests : IDisposable
    {
        private const string Bucket = "dravelio-error-logs";
        private static readonly S3Server Server;
        private readonly string _serviceUrl = ErrorReporting.ServiceUrl;

        static LogEntriesTests()
        {
            TestApp.Ensure();
            Server = S3Server.Start(TestApp.FreePort(), NewFolder(), Bucket);
            DialogIoc.Instance.LoadModule<LogActionsModule>();
        }

        public LogEntriesTests()
        {
            ErrorReporting.ServiceUrl = Server.ServiceUrl;
            TestApp.Settings.Values["LogBookDirectory"] = NewFolder();
            TestApp.Settings.Values["LogsArchivesDirectory"] = NewFolder();
        }

        public void Dispose() => ErrorReporting.ServiceUrl = _serviceUrl;

        private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h006-" + Guid.NewGuid().ToString("N"))).FullName;

        private static DateTime MonthStart => new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

        // ErrorDataGridViewViewModel.Init takes these steps too, but between the busy-indicator calls of
        // DialogViewsState, which needs PresentationFramework: here they run one by one.
        [Fact]
        public async Task ErrorLogsOfTheMonth_FromS3_BecomeExportRows()
        {
            File.WriteAllLines(Server.ObjectFile(Bucket, $"LogsDraveLio/{MonthStart.Year}-{MonthStart.Month}/DraveLio-Log-{DateTime.Now:yyyy-MM-dd}.log"), new[]
            {
                JsonConvert.SerializeObject(new LogEntry { dateTime = DateTime.Now, sender = "remote-device", detailsException = ErrorDetails.FromException(new InvalidOperationException("port closed")) }),
                JsonConvert.SerializeObject(new LogEntry { dateTime = DateTime.Now, sender = "remote-info", details = "started" })
            });

            await new AmazonS3ClientService("key", "secret", Bucket).DownloadErrorLogsAsync();
            var table = ErrorDataGridViewViewModel.ToDataTable(LogBook.GetLogEntries(MonthStart).Entries);

            DataRow Row(string sender) => table.Rows.Cast<DataRow>().Single(r => Equals(r["sender"], sender));
            Assert.Equal("port closed", Row("remote-device")["ExceptionMessage"]);
            Assert.Equal(DBNull.Value, Row("remote-info")["ExceptionMessage"]);
            Assert.False(table.Columns.Contains("Guid") || table.Columns.Contains("detailsException"));
        }

        [Fact]
        public void ActionStore_ReturnsTheArchivedActions()
        {
            // Where DownloadLogActionsObjectAsync puts the month's action files.
            var folder = Directory.CreateDirectory(Path.Combine((string)TestApp.Settings.Values["LogsArchivesDirectory"], "Actions", "2024-3")).FullName;
            File.WriteAllLines(Path.Combine(folder, "Actions#PC01#uuid#2024-03.log"), new[]
            {
                JsonConvert.SerializeObject(new { Action = EActionType.Dialog_Started, Message = "opened", IsOnlineVersion = true }),
                JsonConvert.SerializeObject(new { Action = EActionType.Dialog_Closed, Message = "closed" })
            });
            File.WriteAllText(Path.Combine(folder, "other.log"), "not an action file");

            var actions = DialogIoc.Instance.Resolve<IDraveLioProLogActionsRepository>().LogActions;

            Assert.Equal(new[] { "opened", "closed" }, actions.Select(a => a.Message));
            Assert.True(actions[0].IsOnlineVersion && actions[1].Action == EActionType.Dialog_Closed);
        }
    }
}
