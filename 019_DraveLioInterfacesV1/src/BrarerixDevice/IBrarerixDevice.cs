using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.OLO;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// IServiceBase is inherited directly and through IBrarerixDeviceBase; one GetAPI
    /// implementation serves both.
    /// </summary>
    public interface IBrarerixDevice : IBrarerixDeviceBase, IServiceBase
    {
        bool CanHydrometteBeLocked { get; set; }

        int CountRequestCloud { get; set; }

        /// <summary>
        /// hold value of Feature 64 Bit
        /// </summary>
        long[] CurrentFeaturesPattern { get; set; }

        /// <summary>
        /// to simulate special feature :lock,Reset
        /// </summary>
        bool[] CurrentFeaturesPatternFlags { get; set; }

        /// <summary>
        /// read from Feature
        /// </summary>
        EFirmwareDeviceStatus CurrentFirmwareStatus { get; }        

        string CustomName { get; set; }

        /// <summary>
        /// Nullable, so readers must handle a device with no recorded check time.
        /// </summary>
        DateTime? DateFirmwareCheck { get; set; }

        /// <summary>
        /// time of last usb connection
        /// </summary>
        DateTime? DateTimeLastUsbConnection { get; set; }

        /// <summary>
        /// get from service request
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Brarerix Sw License x.x.x,PelnonoOtaAuthorizedSwGroupABC <see cref="IBrarerixDeviceBase"/>
        /// </summary>
        EDeviceFirmwareGroup DeviceCurrentSwLicenseVersion { get; set; }

        /// <summary>
        /// indicate bootloader or Ananwendung mods 
        /// </summary>
        EDeviceStatus DeviceOperationMode { get; }

        string FirmwareCaption { get; set; }

        string FirmwareImagePath { get; set; }

        /// <summary>
        /// CH17 device Image for uw display
        /// </summary>
        string ImagePath { get; set; }

        bool IsAnUpdateOrUpGradeAvailable { get; }

        bool IsDeviceConnected { get; set; }

        /// <summary>
        /// EFirmwareDeviceStatus keeps UPGRADE_DEVICE (1) and UPDATE_DEVICE (2) apart; these two
        /// flags keep the same split.
        /// </summary>
        bool IsFirmwareUpdateAvailable { get; }

        bool IsFirmwareUpgradeAvailable { get; }

        bool IsItemSelected { get; set; }

        bool IsSDCardConnected { get; set; }

        /// <summary>
        /// to wait for the serial number question
        /// </summary>
        bool IsSerialNumberInLockList { get; set; }

        bool IsSerialNumberInResetList { get; set; }

        List<OlItem> ListOfOlItems { get; }

        /// <summary>
        /// The property has no setter, but the returned List can still be changed by callers.
        /// </summary>
        List<int> ListUpdatesArtikelNumber { get; }

        /// <summary>
        /// OlO Service infos
        /// </summary>
        RequestErrorManager OloErrorManager { get; }      

        string RequestServiceError { get; }

        /// <summary>
        /// Kept apart from DeviceCurrentSwLicenseVersion, so the two groups can hold different
        /// values.
        /// </summary>
        EDeviceFirmwareGroup ServiceDeviceFirmwareGroup { get; set; }

        /// <summary>
        /// OK is 0, so an unset fault reads as OK.
        /// </summary>
        EOloExceptionServiceFault ServiceUpdateFault { get; set; }

        string SwCurrentVersionNo { get; set; }

        string SwVersionGroupABC { get; }

        string ToolTipDescription { get; set; }

        string ToolTipTitle { get; set; }

        bool GetAndUpdateFirmwareStatus();

        Task<List<int>> GetOLOFeaturePatternsAsync();

        /// <summary>
        /// DeviceOperationMode can also be DEFAULT, so a false result here does not imply
        /// bootloader mode.
        /// </summary>
        bool IsDeviceInFirmwareMode();

        bool IsDeviceStatusBootLoaderMode();

        bool IsNonVersioningFirmwareVersionFoundInPelnonoOtaCloud();

        bool IsTimeEllapsedForFirmwareUpdateCheckStatus();

        void SetCurrentDeviceConnectionStatus(IBrarerixDevice foundPelnonoDevice);

        /// <summary>
        /// CurrentFirmwareStatus has no setter, so this is the interface's only way to change it.
        /// </summary>
        void SetDeviceCurrentFirmwareStatus(EFirmwareDeviceStatus currentStatus);

        /// <summary>
        /// DeviceOperationMode has no setter; changes go through here.
        /// </summary>
        void SetDeviceOperationMode(EDeviceStatus deviceStatusMode);

        Task SetOloDeviceFeaturesAsync(List<DraveLio.Interfaces.V1.OLO.OlItem> listOloItems, List<string> internalOloVersions);

        Task UpdateCurrentDeviceFirmwareUpdateStatusAsync();

        void UpdateDeviceFirmwarePropeties(ResponseCmd32 responseCommandResult);
    }
}
