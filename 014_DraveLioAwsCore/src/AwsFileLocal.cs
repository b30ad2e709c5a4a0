/*
 * Describes a file on local disk by its absolute path; the name and size are read from that path
 * on each access, and failures are logged rather than thrown. Upload code sets the upload flag and
 * time.
 */
using System;
using System.IO;
using DraveLio.Interfaces.V1;

namespace DraveLio.Aws.Core;

public class AwsFileLocal : AwsFile
{
    private string m_FileNameAbsolut;

    public AwsFileLocal(string fileNameAbsolut)
    {
        m_FileNameAbsolut = fileNameAbsolut;
    }

    public string ErrorCode { get; set; }

    public string ErrorMessage { get; set; }

    public override string FileName
    {
        get
        {
            var value = "";
            try
            {
                return Path.GetFileName(FileNameAbsolut);
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("get_file_name(1505QA)", exception);
            }

            // An invalid path yields an empty name rather than an exception.
            return value;
        }
    }


    public string FileNameAbsolut => m_FileNameAbsolut;

    public bool IsFileUploaded { get; set; }

    public override long Size
    {
        get
        {
            try
            {
                FileInfo fileInfo = new(FileNameAbsolut);
                m_Size = fileInfo.Length;
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("size_info(20005QA)", exception);
            }

            // If reading fails, the size from the last successful read is returned, or zero.
            return m_Size;
        }
    }

    public DateTime UploadDateTime { get; set; }
}
