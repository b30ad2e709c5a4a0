using System;
using System.IO;
using System.Threading.Tasks;
using DraveLio.Aws.Core;
using DraveLio.Communication.OneDriveCom;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using Microsoft.OneDrive.Sdk;
using DraveLio.Stubs.S3;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class LogUploadTests
    {
        private const string Bucket = "dravelio-logs";
        private static readonly S3Server Server;

        static LogUploadTests()
        {
            TestApp.Ensure();
            Server = S3Server.Start(TestApp.FreePort(), NewFolder(), Bucket);
            ErrorReporting.ServiceUrl = Server.ServiceUrl;
            ErrorReporting.TimeServerUrl = Server.ServiceUrl;
        }

        private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hsvc-" + Guid.NewGuid().ToString("N"))).FullName;

        private static string Month => $"{DateTime.UtcNow.Year}-{DateTime.UtcNow.Month}";

        private static string NewLogFile()
        {
            var directory = NewFolder();
            TestApp.Settings.Values["LogBookDirectory"] = directory;
            var file = Path.Combine(directory, "error-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "log");
            return file;
        }

        [Fact]
        public async Task Upload_PutsTheLogUnderTheMonthAndDeletesTheLocalCopy()
        {
            var file = NewLogFile();

            await new AmazonS3ClientService("key", "secret", Bucket).UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync();

            Assert.True(File.Exists(Server.ObjectFile(Bucket, $"LogsDraveLio/{Month}/{Path.GetFileName(file)}")));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public async Task FailedUpload_KeepsTheLocalCopy()
        {
            var file = NewLogFile();

            await new AmazonS3ClientService("key", "secret", "no-such-bucket").UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync();

            Assert.True(File.Exists(file));
        }

        [Fact]
        public async Task ErrorLogsOfTheMonth_AreListedAndDownloaded()
        {
            var archives = NewFolder();
            TestApp.Settings.Values["LogsArchivesDirectory"] = archives;
            var key = $"LogsDraveLio/{DateTime.Now.Year}-{DateTime.Now.Month}/error-device.txt";
            File.WriteAllText(Server.ObjectFile(Bucket, key), "remote log");
            File.WriteAllText(Server.ObjectFile(Bucket, "Actions/2020-1/action.txt"), "other folder");

            await new AmazonS3ClientService("key", "secret", Bucket).DownloadErrorLogsAsync();

            Assert.Equal("remote log", File.ReadAllText(Path.Combine(archives, key)));
            Assert.False(Directory.Exists(Path.Combine(archives, "Actions")));
        }

        [Fact]
        public async Task ErrorLogsOfTheMonth_AreDownloadedAgainWhenItsFolderExists()
        {
            var archives = NewFolder();
            TestApp.Settings.Values["LogsArchivesDirectory"] = archives;
            var folder = $"LogsDraveLio/{DateTime.Now.Year}-{DateTime.Now.Month}";
            Directory.CreateDirectory(Path.Combine(archives, folder));
            File.WriteAllText(Server.ObjectFile(Bucket, folder + "/later-" + Guid.NewGuid().ToString("N") + ".txt"), "new log");

            await new AmazonS3ClientService("key", "secret", Bucket).DownloadErrorLogsAsync();

            Assert.NotEmpty(Directory.GetFiles(Path.Combine(archives, folder), "later-*"));
        }

        [Fact]
        public async Task ActionsOfTheMonth_AreListedAgainOnALaterCall()
        {
            var archives = NewFolder();
            TestApp.Settings.Values["LogsArchivesDirectory"] = archives;
            var monthStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            var service = new AmazonS3ClientService("key", "secret", Bucket);
            await service.DownloadLogActionsObjectAsync(monthStart);
            var key = $"Actions/{DateTime.Now.Year}-{DateTime.Now.Month}/action-{Guid.NewGuid():N}.log";
            File.WriteAllText(Server.ObjectFile(Bucket, key), "later action");

            await service.DownloadLogActionsObjectAsync(monthStart);

            Assert.True(File.Exists(Path.Combine(archives, key)));
        }

        [Fact]
        public async Task OneDriveSolutions_AreListedAgainAfterACancel()
        {
            OneDriveClient.LocalDriveFolder = NewFolder();
            Directory.CreateDirectory(Path.Combine(OneDriveClient.LocalDriveFolder, "DraveLioDataRepository"));
            var settings = new Fake<IAppDBSettings>().With("TempDirectory", NewFolder());
            var model = new OneDriveAuthenticationModel(new Fake<IBrarerixApplication>().With("BrarerixAppConfigData", settings.Object).Object);
            await model.GetAllOneDriveSolution();

            model.CancelLongRunningTask();

            Assert.Empty(await model.GetAllOneDriveSolution());
        }
    }
}
