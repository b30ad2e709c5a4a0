/*
 * Names whether a backup task comes from an import or an export.
 */
namespace DraveLio.Modul.MainGUI.ViewModels
{
    public enum EBackUpTask
    {
        BACKUP_TASK_FROM_IMPORT,
        BACKUP_TASK_FROM_EXPORT
    }
}
