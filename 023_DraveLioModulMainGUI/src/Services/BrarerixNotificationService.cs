using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// The notifications in the system tray, shown by the main window's DialogViewsState.
    /// </summary>
    public class BrarerixNotificationService : IBrarerixNotificationService
    {
        public void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000, bool ignoreCondition = true)
        {
            DialogViewsState.OpenAndShowSystemNotifyIconOnUsbConnection(messageId, message, title, duration, ignoreCondition);
        }

        public void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration, System.Drawing.Bitmap bitmap = null)
        {
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(messageId, message, title, duration, bitmap);
        }

        public void OpenAndShowSystemSimpleNotifyIcon2(string messageId, string message, string title, int duration)
        {
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon2(messageId, message, title, duration);
        }
    }
}
