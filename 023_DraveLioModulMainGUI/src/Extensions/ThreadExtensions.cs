using System.Threading;
using System.Windows;

namespace DraveLio.Modul.MainGUI.Extensions
{
    public static class ThreadExtensions
    {
        /// <summary>
        /// True when the thread is not the one the application's windows run on, or when there is
        /// no application.
        /// </summary>
        public static bool IsNotInWindowThread(this Thread thread)
        {
            var dispatcher = Application.Current?.Dispatcher;
            return dispatcher == null || dispatcher.Thread != thread;
        }
    }
}
