/*
 * Cloud-drive transfer direction; DOWNLOAD is 0 and so the default.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public enum EOneDriveTask
    {
        DOWNLOAD, UPLOAD
    }
}
