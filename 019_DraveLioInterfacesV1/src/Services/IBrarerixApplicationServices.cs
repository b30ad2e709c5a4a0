/*
 * Collects application-wide commands: software update checks and installation, screenshots, and
 * exports of project and charge measurement data, some into ClosedXML workbooks. It also covers
 * language change and restart, dialogs, and device date-time synchronisation events.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using ClosedXML.Excel;
using System;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IBrarerixApplicationServices
    {
        event EventHandler<DeviceDateTimeSynchronisationRequestedEventArgs> DeviceDateTimeSynchronisatoinRequested;

        event EventHandler<DeviceDateTimeSynchronizedEventArgs> DeviceDateTimeSynchronized;

        /// <summary>
        /// Filled by the update check in GetDraveLioProSoftwareUpdatesInfoAsync.
        /// </summary>
        DraveLioCheckInfo UpdateCheckInformation { get; }

        Task<bool> AreCH17DeviceDriversAlreadyInstalledAsync();

        Task ChangeCurrentDialogAppLanguageAsync();

        void CopyWindowScreenShotToClipBoard();

        Task DeserializeCurrentAppStatesAsync();

        void DisplayCurrentSelectedCharge(IBrarerixCharge charge);


        void DoWindowScreenShot();

        /// <summary>
        /// ExportAllProjectJHistogramDataAsync takes the output file name as a string.
        /// ExportAllProjectMeasurementDataAsync takes axis settings and no file name.
        /// </summary>
        Task ExportAllProjectJHistogramDataAsync(IBrarerixProject project, string fileName);

        Task ExportAllProjectMeasurementDataAsync(BrarerixAppAxisSettings axisSetting, IBrarerixProject project);

        /// <summary>
        /// ExportGridMeasurementData and OnExecuteExportChargeHistogramMeasurementDataAsync take a
        /// caller-supplied ClosedXML XLWorkbook instead of creating their own.
        /// </summary>
        void ExportGridMeasurementData(IBrarerixProject project, IBrarerixCharge charge, XLWorkbook xlWorkBook);

        /// <summary>
        /// Returns a DraveLioCheckInfo, the same type UpdateCheckInformation exposes.
        /// InstallUpdateSyncWithInfoAsync takes a bool that marks a manual check.
        /// </summary>
        Task<DraveLioCheckInfo> GetDraveLioProSoftwareUpdatesInfoAsync();

        Task InstallUpdateSyncWithInfoAsync(bool isManuallyCheckForUpdates);

        Task OnExecuteExportChargeHistogramMeasurementDataAsync(string fileName, IBrarerixProject project, IBrarerixCharge charge, XLWorkbook workbook);

        void OpenBrowser();

        void PublishAdjustDeviceDateTime(DateTime currentPcDateTime, ResponseCmd32 currentDevice);

        void PublishHydrometteCh17DateTimeSynchronized(IBrarerixDevice brarerixDevice);

        Task RestartCurrentApplicationAsync(string languageId);

        Task SerializeCurrentBrarerixAppsAsync();


        void SetMeasurementDataViewMode();

        void SetTabItemAsSelectedByCloseableType(EDataDisplayMode dataDisplayModelType);

        void ShowDialogPrintView();

        void ShowDraveLioAboutView();
    }
}
