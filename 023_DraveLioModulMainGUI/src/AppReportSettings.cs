using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI
{
    /// <summary>
    /// Report settings that depend on the CH17.
    /// </summary>
    public static class AppReportSettings
    {
        /// <summary>
        /// The CH17 is free for a date and time request when no USB task and no firmware update
        /// is using it.
        /// </summary>
        public static bool IsCommandDateTimeRequestFromCH17Released()
        {
            var viewModel = AppDataContext.MainViewModel;
            return viewModel != null && !viewModel.IsUsbBackgroundTaskRunning && !viewModel.IsFirmwareUpdatesRunning;
        }
    }
}
