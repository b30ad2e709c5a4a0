/*
 * USB transfer actions 0 to 3; Import and Export alias IMPORT_TASK and EXPORT_TASK.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EUsbCommunicationAction
    {
        DEFAULT = 0,
        IMPORT_TASK,
        EXPORT_TASK,
        UPLOAD_TASK = 3,
        Import = IMPORT_TASK,
        Export = EXPORT_TASK,
    }
}
