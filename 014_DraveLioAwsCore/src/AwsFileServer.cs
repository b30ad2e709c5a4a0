/*
 * Describes an object listed in the bucket by its key, last-modified time and size, as given at
 * construction.
 */
using System;

namespace DraveLio.Aws.Core;

public class AwsFileServer : AwsFile
{
    public AwsFileServer(string fileName)
    {
        m_FileName = fileName;
    }

    public AwsFileServer(string fileName, DateTime lastModified, long size)
    {
        m_FileName = fileName;
        LastModified = lastModified;
        m_Size = size;
    }

    public DateTime LastModified { get; set; }
}
