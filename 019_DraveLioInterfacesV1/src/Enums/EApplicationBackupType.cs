/*
 * Two backup kinds: BACKUP_IMPORT is 0 and BACKUP_TASK_FROM_EXPORT is 1.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EApplicationBackupType
    {
        BACKUP_IMPORT,
        BACKUP_TASK_FROM_EXPORT
    }
}
