using System;

namespace DraveLio.Modul.MainGUI.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The main window's state, kept by its name (WindowStateName), so that the settings load
        /// where no WPF is present.
        /// </summary>
        public System.Windows.WindowState WindowState
        {
            get => (System.Windows.WindowState)Enum.Parse(typeof(System.Windows.WindowState), WindowStateName);
            set => WindowStateName = value.ToString();
        }
    }
}
