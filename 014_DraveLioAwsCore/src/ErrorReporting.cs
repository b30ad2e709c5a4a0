using System.Configuration;

namespace DraveLio.Aws.Core;

/// <summary>
/// The settings of the log upload to S3, from the appSettings of the program's config file: the
/// key pair and the bucket, and the addresses of the S3 service and of the web server whose Date
/// header gives the month of the upload keys. No S3 service address means AWS itself (EU West 1).
/// </summary>
public static class ErrorReporting
{
    public static string ServiceUrl { get; set; } = ConfigurationManager.AppSettings["AwsS3ServiceUrl"];

    public static string TimeServerUrl { get; set; } = ConfigurationManager.AppSettings["InternetTimeUrl"] ?? "https://google.com";

    public static string GetAccessKeys() => ConfigurationManager.AppSettings["AwsS3AccessKey"] ?? "<AWS_ACCESS_KEY_ID>";

    public static string GetClientSecrets() => ConfigurationManager.AppSettings["AwsS3SecretKey"] ?? "<AWS_SECRET_ACCESS_KEY>";

    public static string GetBucketName() => ConfigurationManager.AppSettings["AwsS3BucketName"] ?? "<AWS_BUCKET_NAME>";
}
