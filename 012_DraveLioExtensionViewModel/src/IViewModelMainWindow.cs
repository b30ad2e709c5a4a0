using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// The controller of the main window: the timers and notifications it runs for the devices,
    /// the firmware updates and the log files. The start sets it on the main view model.
    /// </summary>
    public interface IViewModelMainWindow
    {
        void DisplayToastNotificationPelnonoDeviceConnected();

        void StartTimerForDeviceFirmwareSystemNotification(int durationInSeconds);

        void StartTimerForFirmwareUpdaterIfTimePeriodReached();

        void StartTimerRememberDeviceFirmwareUpdater();

        void StartTimerUploadErrorLogFiles();

        void TimerCleanUpAppDirectories(int delaySecond);

        void UploadLocalLogFilesToAzureCloudHelperFunctionalities(IDraveLioProViewModel iviewModel);
    }
}
