using System.Windows;

namespace DraveLio.Modul.MainGUI.SplashScreenBrarerix
{
    /// <summary>
    /// Holds the splash window the start shows while it loads, and shows or closes it.
    /// </summary>
    public static class Splasher
    {
        public static Window Splash { get; set; }

        public static void ShowSplash()
        {
            Splash?.Show();
        }

        /// <summary>
        /// Closes the window but keeps the reference, so a later Hide on it is harmless.
        /// </summary>
        public static void CloseSplash()
        {
            if (Splash != null && Splash.IsLoaded)
                Splash.Close();
        }
    }
}
