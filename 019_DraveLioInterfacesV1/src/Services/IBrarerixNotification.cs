/*
 * Contract with three ways to show a system notify icon message: with an optional bitmap, without
 * one, and a USB-connection variant defaulting to 5000 duration with ignoreCondition true.
 */
namespace DraveLio.Interfaces.V1.Services
{
    public interface IBrarerixNotification
    {
        void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration, System.Drawing.Bitmap bitmap = null);
        void OpenAndShowSystemSimpleNotifyIcon2(string messageId, string message, string title, int duration );
        void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000, bool ignoreCondition = true);
    }
}
