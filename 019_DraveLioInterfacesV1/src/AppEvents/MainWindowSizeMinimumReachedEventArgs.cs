using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the main window width crosses the width the full menu toolbar needs.
    /// </summary>
    public class MainWindowSizeMinimumReachedEventArgs : EventArgs
    {
        public MainWindowSizeMinimumReachedEventArgs(bool isMenuToolBarAboveThreshold)
        {
            IsMenuToolBarAboveThreshold = isMenuToolBarAboveThreshold;
        }

        /// <summary>
        /// True when the window is wider than the threshold, so the full toolbar fits.
        /// </summary>
        public bool IsMenuToolBarAboveThreshold { get; private set; }
    }
}
