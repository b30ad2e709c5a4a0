using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Aws.Core;

/// <summary>
/// Wraps one S3 bucket in the EU West 1 region (or on the S3 service of the settings); every call builds its own client from the stored
/// key pair, so no client outlives a single operation.
/// </summary>
public class AmazonS3ClientService : IAmazonS3ClientService
{
    private string mAwsAccessKeyId;
    private string mAwsSecretAccessKey;
    private string mBucketName;

    public AmazonS3ClientService(string awsAccessKeyId, string awsSecretAccessKey, string bucketName)
    {
        mAwsAccessKeyId = awsAccessKeyId;
        mAwsSecretAccessKey = awsSecretAccessKey;
        mBucketName = bucketName;
    }


    /// <summary>
    /// Resolved on each access, so logging goes to whatever application instance is current at the
    /// time.
    /// </summary>
    private IBrarerixApplication app => AppDataContext.BrarerixApp;


    /// <summary>
    ///     1. download a logbook file (size,...)
    /// </summary>
    public void DownloadAmazonAwsFile(string localDirectory, AwsFileServer serverFile, bool skipFileIfExisting = true)
    {
        if (localDirectory == null)
            throw new ArgumentNullException("the local directory must not be null");

        if (serverFile == null)
            throw new ArgumentNullException("the server object must not be null!");

        // The object key can contain folder separators, so the local file may land in a subfolder
        // of the given directory, which is created below when missing.
        var localFile = Path.Combine(localDirectory, serverFile.FileName);
        // With the default true, a file already present locally is never downloaded again, even if
        // the remote copy changed.
        if (skipFileIfExisting && File.Exists(localFile))
            return;

        try
        {
            using (var s3Client = CreateS3Client())
            {
                var getObjectRequest = new GetObjectRequest
                {
                    BucketName = mBucketName,
                    Key = serverFile.FileName
                };

                using (var getObjectResponse = s3Client.GetObject(getObjectRequest))
                {
                    // The old copy is removed only after GetObject succeeded, so a missing key or
                    // a failed request leaves the existing local file intact.
                    if (File.Exists(localFile))
                        File.Delete(localFile);
                    var directoryName = Path.GetDirectoryName(localFile);
                    if (!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);

                    getObjectResponse.WriteResponseStreamToFile(localFile);
                }
            }
        }
        catch (Exception exception)
        {
            // Failures are logged and swallowed; callers cannot tell a skipped file from a failed
            // one.
            app.Logbook.LogEntry("client-upload(1)", exception);
        }
    }


    /// <summary>
    ///     2. async download error logs
    /// </summary>
    /// <returns></returns>
    public Task DownloadErrorLogsAsync()
    {
        return Task.Run(() => DownloadErrorsLogs());
    }

    /// <summary>
    ///     3. download action logs
    /// </summary>
    public Task DownloadLogActionsObjectAsync(DateTime startDate)
    {
        return Task.Run(() => DownloadLogActionsObject(startDate));
    }

    /// <summary>
    ///     4. get the list of files from the given folder
    /// </summary>
    public List<AwsFileServer> GetListOfFilesFromAwsBucketByFileExtension(string folder)
    {
        var resultFiles = new List<AwsFileServer>();

        try
        {
            var s3Client = CreateS3Client();
            var listObjectsRequest = new ListObjectsRequest
            {
                BucketName = mBucketName,
                Prefix = folder
            };

            // ListObjects returns at most one page of keys per call, so the loop repeats with the
            // marker until IsTruncated is false.
            ListObjectsResponse listObjectsResponse;

            // 2.Pagination logic:
            do
            {
                listObjectsResponse = s3Client.ListObjects(listObjectsRequest);

                // Process the items
                foreach (var item in listObjectsResponse.S3Objects)
                {
                    resultFiles.Add(new AwsFileServer(item.Key, item.LastModified, item.Size));
                }

                // NextMarker is only filled when a delimiter is set; without one the marker stays
                // empty.
                listObjectsRequest.Marker = listObjectsResponse.NextMarker;
            } while (listObjectsResponse.IsTruncated);
        }
        catch (Exception exception)
        {
            app.Logbook.LogEntry(" GetListOfFilesFromAwsBucketByFileExtension(1)", exception);
        }

        // On an exception the keys collected so far are returned, so a partial list looks the same
        // as a complete one.
        return resultFiles;
    }
  
   

    /// <summary>
    ///     5. Enumerates all objects in the bucket with Given folder in aws
    /// </summary>
    public Task<List<string>> GetListOfFoldersInBucketAsync()
    {
        return Task.Run(() => GetFolderList());
    }

    /// <summary>
    ///     6. upload all logs files that can be uploaded to the aws bucket
    /// </summary>
    /// <returns></returns>
    public async Task UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync()
    {
        try
        {
            var logbookDirectory = app.BrarerixAppConfigData.LogBookDirectory;

            // 1. upload device log files
            var filesPelnono = app.Logbook.GetAllAbsFileNameLogPages(logbookDirectory, ELogErrorFileType.PELNONO_DEVICE);
            // The File.Exists check skips pages deleted since listing; each upload is awaited in
            // turn, so files go up one at a time.
            foreach (var fileName in filesPelnono)
                if (File.Exists(fileName))
                    await UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync(fileName, "LogsPelnonoDevice");

            // 2. upload application log files
            var filesApp = app?.Logbook?.GetAllAbsFileNameLogPages(logbookDirectory, ELogErrorFileType.APPLICATION) ??
                           new List<string>();
            foreach (var fileName in filesApp)
                if (File.Exists(fileName))
                    await UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync(fileName, "LogsDraveLio");

            // 3. upload Action files
            var actionFiles = AppDataContext.ActionsService.GetAllActionsFiles();
            // Action files go under "Actions", matching the prefix DownloadLogActionsObjectFcn
            // lists.
            foreach (var fileName in actionFiles)
                if (File.Exists(fileName))
                    await UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync(fileName, "Actions");
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry(" UploadLocalFile333(333)", e);
        }
    }

    /// <summary>
    ///     dynamically download aws s3 object to local storage
    /// </summary>
    private void DownloadErrorsLogs()
    {
        // The loop starts at the first day of the current month and runs while that is before now,
        // so it always covers exactly the current month.
        var endTime = DateTime.Now;
        for (var startTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
             startTime < endTime;
             startTime = startTime.AddMonths(1)) DownloadObject(startTime);
    }


    private void DownloadLogActionsObject(DateTime startDate)
    {
        DownloadLogActionsObjectFcn(startDate);
    }


    private void DownloadLogActionsObjectFcn(DateTime currentDate)
    {
        // Time of day is dropped; only months earlier than the current one count as past.
        var realCurrentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        var listObjectToDownload = new List<string>();
        // Month is not zero padded: for March 2024 the prefix is "Actions/2024-3", the same shape
        // InternetTime produces for upload keys.
        var subFolder1 = "Actions/" + $"{currentDate:yyyy}" + "-" + currentDate.Month;
        listObjectToDownload.Add(subFolder1);

        foreach (var subFolder in listObjectToDownload)
        {
            var remoteObjectComponentList = subFolder.Replace("/", "\\");
            var localLogarHivesDirectoryFinalZone = Path.Combine(
                AppDataContext.BrarerixApp.BrarerixAppConfigData.LogsArchivesDirectory, remoteObjectComponentList + ".txt");
            // A marker file exists only for months already past; in that case the month is taken as
            // fully downloaded and the bucket is not listed.
            if (File.Exists(localLogarHivesDirectoryFinalZone) &&
                new DateTime(currentDate.Year, currentDate.Month, 1) < new DateTime(realCurrentDate.Year, realCurrentDate.Month, 1))
                continue;

            var resultFiles = GetListOfFilesFromAwsBucketByFileExtension(subFolder);
            var localSoureDirectory = AppDataContext.BrarerixApp.BrarerixAppConfigData.LogsArchivesDirectory;
            if (!Directory.Exists(localSoureDirectory))
                Directory.CreateDirectory(localSoureDirectory);

            // 1. now download them
            foreach (var file in resultFiles) DownloadAmazonAwsFile(localSoureDirectory, file);

            // now check whether logs are downloaded so we can create a marker file in the current directory
            currentDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day);
            realCurrentDate = new DateTime(realCurrentDate.Year, realCurrentDate.Month, realCurrentDate.Day);
            // The marker is written only for past months, so today's month is always listed again
            // because logs may still be arriving.
            if (new DateTime(currentDate.Year, currentDate.Month, 1) < new DateTime(realCurrentDate.Year, realCurrentDate.Month, 1))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localLogarHivesDirectoryFinalZone));
                File.WriteAllText(localLogarHivesDirectoryFinalZone, "all files downloaded...");
            }
        }
    }

    /// <summary>
    ///     dynamically download aws s3 object to local storage
    /// </summary>
    private void DownloadObject(DateTime currentDate)
    {
        var realCurrentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        // Both orders are tried, "3-2024" and "2024-3", so keys stored under either month layout
        // are fetched.
        var remoteObjectFile = "LogsDraveLio/" + currentDate.Month + "-" + $"{currentDate:yyyy}";
        List<string> listObjectToDownload = new() { remoteObjectFile };
        remoteObjectFile = "LogsDraveLio/" + $"{currentDate:yyyy}" + "-" + currentDate.Month;
        listObjectToDownload.Add(remoteObjectFile);

        foreach (var remoteObjectComponentList in listObjectToDownload)
        {
            var localLogarHivesDirectory =
                Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogsArchivesDirectory,
                    remoteObjectComponentList);
            // A past month whose local folder already exists is skipped without listing the
            // bucket.
            if (Directory.Exists(localLogarHivesDirectory) &&
                new DateTime(currentDate.Year, currentDate.Month, 1) < new DateTime(realCurrentDate.Year, realCurrentDate.Month, 1))
                continue;

            var resultFiles = GetListOfFilesFromAwsBucketByFileExtension(remoteObjectComponentList);
            var localSoureDirectory = AppDataContext.BrarerixApp.BrarerixAppConfigData.LogsArchivesDirectory;
            if (!Directory.Exists(localSoureDirectory))
                Directory.CreateDirectory(localSoureDirectory);

            // 1. now download them
            foreach (var file in resultFiles) DownloadAmazonAwsFile(localSoureDirectory, file);
        }
    }


    /// <summary>
    ///     get the list of folders below the logs folder of the bucket
    /// </summary>
    private List<string> GetFolderList()
    {
        var currentObjects = new List<string>();
        using (IAmazonS3 client = CreateS3Client())
        {
            var request = new ListObjectsRequest
            {
                BucketName = mBucketName,
                Prefix = "LogsDraveLio/"
            };

            do
            {
                var response = client.ListObjects(request);
                foreach (var obj in response.S3Objects)
                {
                    var componentList = obj.Key.Split('/');
                    if (componentList.Length < 1) continue;
                    // componentList[1] is the segment after "LogsDraveLio/", which is the
                    // month folder; a key with no slash would throw here.
                    var folder = Path.Combine(componentList[1]);
                    // Many keys share one month folder, so each folder name is added once.
                    if (!currentObjects.Contains(folder)) currentObjects.Add(folder);
                }

                // If response is truncated, set the marker to get the next set of keys.
                if (response.IsTruncated)
                    request.Marker = response.NextMarker;
                else
                    request = null;
            } while (request != null);
        }

        return currentObjects;
    }


    /// <summary>
    ///     get all files from the bucket
    /// </summary>
    /// <returns></returns>
    private List<AwsFileServer> GetListOfAllFilesFromAwsBucket()
    {
        var resultFiles = new List<AwsFileServer>();

        try
        {
            var s3Client = CreateS3Client();
            var listObjectsRequest = new ListObjectsRequest
            {
                BucketName = mBucketName
            };

            ListObjectsResponse listObjectsResponse;

            // 2.Pagination logic:
            do
            {
                listObjectsResponse = s3Client.ListObjects(listObjectsRequest);

                // Process the items
                foreach (var item in listObjectsResponse.S3Objects)
                {
                    resultFiles.Add(new AwsFileServer(item.Key, item.LastModified, item.Size));
                }

                listObjectsRequest.Marker = listObjectsResponse.NextMarker;
            } while (listObjectsResponse.IsTruncated);
        }
        catch (Exception exception)
        {
            app.Logbook.LogEntry("client-upload(1)", exception);
        }

        return resultFiles;
    }

    /// <summary>
    ///     a client of AWS in EU West 1, or of the S3 service the settings name (path-style, as
    ///     S3-compatible servers take it)
    /// </summary>
    private AmazonS3Client CreateS3Client()
    {
        if (string.IsNullOrEmpty(ErrorReporting.ServiceUrl))
            return new AmazonS3Client(mAwsAccessKeyId, mAwsSecretAccessKey, RegionEndpoint.EUWest1);
        return new AmazonS3Client(mAwsAccessKeyId, mAwsSecretAccessKey,
            new AmazonS3Config { ServiceURL = ErrorReporting.ServiceUrl, ForcePathStyle = true });
    }

    /// <summary>
    ///     put the given local file into bucket
    /// </summary>
    /// <returns></returns>
    private async Task<bool> UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync(string fileLocalAbsolutName,
        string awsFolderName)
    {
        // No upload runs while an import or export is in progress; the local file is kept for a
        // later attempt.
        if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            return false;

        var isFileUploaded = false;
        try
        {
            if (File.Exists(fileLocalAbsolutName))
            {
                var awsFile = new AwsFileLocal(fileLocalAbsolutName);
                await UploadOrReplaceGivenFileToAwsBucketAsync(awsFile, awsFolderName);
                isFileUploaded = awsFile.IsFileUploaded;
            }
        }
        catch (Exception exception)
        {
            isFileUploaded = false;
            app.Logbook.LogEntry(" UploadLocalFileAn(1)", exception);
        }

        // The local file is deleted only when the upload reported HTTP 200, so a failed or skipped
        // upload never loses the log.
        if (isFileUploaded)
            File.Delete(fileLocalAbsolutName);

        return isFileUploaded;
    }


    /// <summary>
    ///     Put the given file into amazon web service
    /// </summary>
    /// <param name="awsFile"></param>
    /// <param name="awsFolderName"></param>
    /// <returns></returns>
    private async Task UploadOrReplaceGivenFileToAwsBucketAsync(AwsFileLocal awsFile, string awsFolderName)
    {
        // 0. basic check
        if (!AppDataContext.IsConnectedToInternet()) return;
        awsFile.IsFileUploaded = false;
        if (awsFile == null)
            throw new ArgumentNullException("the argument can not be null!");

        if (string.IsNullOrEmpty(awsFile.FileNameAbsolut) || string.IsNullOrWhiteSpace(awsFile.FileNameAbsolut))
            throw new ArgumentException("the given filexml can not be found!");

        if (!File.Exists(awsFile.FileNameAbsolut)) throw new FileNotFoundException("the given filexml can not be found!");

        // 1. upload
        var remoteFileName = Path.GetFileName(awsFile.FileNameAbsolut);
        try
        {
            using (var client = CreateS3Client())
            {
                // The month folder comes from the web server's Date header, not the local clock.
                // If no time is returned, the key becomes "Folder//name".
                var currentDate = await InternetTime.GetCurrentTimeAsync();
                var para = new PutObjectRequest
                {
                    BucketName = mBucketName,
                    Key = awsFolderName + "/" + currentDate + "/" + remoteFileName
                };

                // FileMode.Open with default sharing fails if another writer holds the log open;
                // that error is logged and the file stays local.
                using (var stream = new FileStream(awsFile.FileNameAbsolut, FileMode.Open))
                {
                    para.InputStream = stream;
                    var response = await client.PutObjectAsync(para);
                    if (response.HttpStatusCode == HttpStatusCode.OK)
                    {
                        awsFile.IsFileUploaded = true;
                        awsFile.UploadDateTime = DateTime.Now;
                    }
                }
            }
        }
        catch (AmazonS3Exception exception)
        {
            awsFile.IsFileUploaded = false;
            app.Logbook.LogEntry(" UploadOrReplaceGivenFileToAwsBucketAsync(1005-EAS)", exception);
        }
        catch (Exception exception)
        {
            awsFile.IsFileUploaded = false;
            app.Logbook.LogEntry(" UploadOrReplaceGivenFileToAwsBucketAsync(2005-WER)", exception);
        }
    }

    /// <summary>
    /// Gets the current year and month from the HTTP Date header of a web request, formatted like
    /// "2024-3".
    /// </summary>
    public class InternetTime
    {
        private static List<string> m_listUrls => new() { ErrorReporting.TimeServerUrl };

        public static async Task<string> GetCurrentTimeAsync()
        {
            var val = "";
            DateTimeOffset? time = null;
            foreach (var url in m_listUrls)
            {
                time = await GetWebDateTimeAsync(url);
                // When several URLs are listed, the last one that answers wins. If none answer,
                // the result is an empty string.
                if (time != null) val = $"{time.Value.Year}" + "-" + time.Value.Month;
            }

            return val;
        }

        private static async Task<DateTimeOffset?> GetWebDateTimeAsync(string endpoint)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromMinutes(2);
                    var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseHeadersRead);
                    return response.Headers.Date;
                }
                catch
                {
                    // Any failure or timeout, up to two minutes, gives null instead of an
                    // exception.
                    return default;
                }
            }
        }
    }
}
