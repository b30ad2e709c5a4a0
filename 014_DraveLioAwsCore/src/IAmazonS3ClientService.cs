/*
 * Contract for one bucket: download a single object, fetch error and action logs by month in the
 * background, list objects or folders, and upload pending local logs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Aws.Core;

public interface IAmazonS3ClientService
{
    void DownloadAmazonAwsFile(string localDirectory, AwsFileServer serverFile, bool skipIsFileExists = true);

    Task DownloadErrorLogsAsync();

    Task DownloadLogActionsObjectAsync(DateTime startDatetime);

    List<AwsFileServer> GetListOfFilesFromAwsBucketByFileExtension(string folder);

    Task<List<string>> GetListOfFoldersInBucketAsync();

    Task UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync();
}
