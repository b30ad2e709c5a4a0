/*
 * Shows system notifications identified by a message id. Durations are ints, with 5000 as the
 * USB-connection default, and one method also takes an optional System.Drawing.Bitmap.
 */
namespace DraveLio.Interfaces.V1.Services
{
    public interface IBrarerixNotificationService
    {
        void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000, bool ignoreCondition = true);

        void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration, System.Drawing.Bitmap bitmap = null);

        void OpenAndShowSystemSimpleNotifyIcon2(string messageId, string message, string title, int duration);
    }
}
