using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.OLO;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace DraveLio.Model
{
    /// <summary>
    /// A CH17 device known to the program: what the device reported over USB (command 3/2), what
    /// the firmware service (OLO) knows about it, and the firmware status worked out from both.
    /// </summary>
    [DataContract(Name = nameof(ABrarerixDevice), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(Devices.BrarerixDevice))]
    public abstract class ABrarerixDevice : BrarerixDeviceBase, IBrarerixDevice
    {
        /// <summary>
        /// The firmware status is checked again with the service after this time.
        /// </summary>
        public static readonly TimeSpan FirmwareCheckInterval = TimeSpan.FromDays(1);

        protected EDeviceFirmwareGroup m_DeviceFirmwareGroup;
        protected EFirmwareDeviceStatus m_firmwareStatus = EFirmwareDeviceStatus.DEFAULT;

        private EDeviceStatus m_deviceOperationMode;
        private bool m_isDeviceConnected;

        public bool CanHydrometteBeLocked { get; set; }

        public int CountRequestCloud { get; set; }

        public long[] CurrentFeaturesPattern { get; set; } = new long[0];

        public bool[] CurrentFeaturesPatternFlags { get; set; } = new bool[32];

        public EFirmwareDeviceStatus CurrentFirmwareStatus
        {
            get => m_firmwareStatus;
            set
            {
                m_firmwareStatus = value;
                OnNotifyPropertyChanged();
                OnNotifyPropertyChanged(nameof(IsAnUpdateOrUpGradeAvailable));
            }
        }

        public string CustomName { get; set; }

        public DateTime? DateFirmwareCheck { get; set; }

        public DateTime? DateTimeLastUsbConnection { get; set; }

        public string Description => string.IsNullOrEmpty(CustomName) ? $"{DeviceShortName} {DeviceSerialNumber}".Trim() : CustomName;

        public abstract EDeviceFirmwareGroup DeviceCurrentSwLicenseVersion { get; set; }

        public EDeviceStatus DeviceOperationMode => m_deviceOperationMode;

        public string FirmwareCaption { get; set; }

        public string FirmwareImagePath { get; set; }

        public string ImagePath { get; set; }

        public bool IsAnUpdateOrUpGradeAvailable => IsFirmwareUpdateAvailable || IsFirmwareUpgradeAvailable;

        public bool IsDeviceConnected
        {
            get => m_isDeviceConnected;
            set
            {
                m_isDeviceConnected = value;
                OnNotifyPropertyChanged();
            }
        }

        public bool IsFirmwareUpdateAvailable => CurrentFirmwareStatus == EFirmwareDeviceStatus.UPDATE_DEVICE;

        public bool IsFirmwareUpgradeAvailable => CurrentFirmwareStatus == EFirmwareDeviceStatus.UPGRADE_DEVICE;

        public bool IsSDCardConnected { get; set; }

        public bool IsSerialNumberInLockList { get; set; }

        public bool IsSerialNumberInResetList { get; set; }

        public List<OlItem> ListOfOlItems { get; private set; } = new List<OlItem>();

        /// <summary>
        /// Article numbers of the firmware items the service lists for this device.
        /// </summary>
        public List<int> ListUpdatesArtikelNumber { get; set; } = new List<int>();

        public RequestErrorManager OloErrorManager { get; } = new RequestErrorManager();

        public string RequestServiceError => string.Join(Environment.NewLine, OloErrorManager.RequestErrors.Select(e => e?.ToString()));

        /// <summary>
        /// The firmware group the service authorises for the device.
        /// </summary>
        public EDeviceFirmwareGroup ServiceDeviceFirmwareGroup { get; set; }

        public EOloExceptionServiceFault ServiceUpdateFault { get; set; }

        public string SwCurrentVersionNo { get; set; }

        public string SwVersionGroupABC => GetCustomizedFirmwareGroupName(DeviceCurrentSwLicenseVersion);

        public string ToolTipDescription { get; set; }

        public string ToolTipTitle { get; set; }

        public abstract string VersionGroupName { get; }

        public abstract object Clone();

        /// <summary>
        /// Compares the device's firmware with the newest version the service offers: an older
        /// version in the device's own group is an update, a version of another authorised group
        /// an upgrade. Returns whether either is available.
        /// </summary>
        public bool GetAndUpdateFirmwareStatus()
        {
            Version current = ParseVersion(SwCurrentVersionNo);
            Version offered = ParseVersion(OloFirmwareVersionNbr);

            if (current == null || offered == null)
            {
                CurrentFirmwareStatus = EFirmwareDeviceStatus.DEFAULT;
            }
            else if (ServiceDeviceFirmwareGroup != DeviceCurrentSwLicenseVersion && IsGivenSwGroupAbcValid(ServiceDeviceFirmwareGroup))
            {
                CurrentFirmwareStatus = EFirmwareDeviceStatus.UPGRADE_DEVICE;
            }
            else if (current < offered)
            {
                CurrentFirmwareStatus = EFirmwareDeviceStatus.UPDATE_DEVICE;
            }
            else
            {
                CurrentFirmwareStatus = EFirmwareDeviceStatus.ACTUAL;
            }

            return IsAnUpdateOrUpGradeAvailable;
        }

        public Task<List<int>> GetOLOFeaturePatternsAsync()
        {
            return Task.FromResult(ListUpdatesArtikelNumber.ToList());
        }

        public bool IsDeviceInFirmwareMode() => DeviceOperationMode == EDeviceStatus.FIRMWARE_MODE;

        public bool IsDeviceStatusBootLoaderMode() => DeviceOperationMode == EDeviceStatus.BOOTLOADER_MODE;

        public abstract bool IsNonVersioningFirmwareVersionFoundInPelnonoOtaCloud();

        public bool IsTimeEllapsedForFirmwareUpdateCheckStatus()
        {
            return !DateFirmwareCheck.HasValue || DateTime.Now - DateFirmwareCheck.Value >= FirmwareCheckInterval;
        }

        /// <summary>
        /// The device is connected when it is the device found on the bus.
        /// </summary>
        public void SetCurrentDeviceConnectionStatus(IBrarerixDevice foundPelnonoDevice)
        {
            IsDeviceConnected = foundPelnonoDevice != null && Equals(foundPelnonoDevice);
            if (IsDeviceConnected)
            {
                DateTimeLastUsbConnection = DateTime.Now;
            }
        }

        public void SetDeviceCurrentFirmwareStatus(EFirmwareDeviceStatus currentStatus)
        {
            CurrentFirmwareStatus = currentStatus;
        }

        public void SetDeviceOperationMode(EDeviceStatus deviceStatusMode)
        {
            m_deviceOperationMode = deviceStatusMode;
            OnNotifyPropertyChanged(nameof(DeviceOperationMode));
        }

        /// <summary>
        /// Takes the firmware items the service lists for the device and works out the firmware
        /// status again.
        /// </summary>
        public Task SetOloDeviceFeaturesAsync(List<OlItem> listOloItems, List<string> internalOloVersions)
        {
            ListOfOlItems = listOloItems ?? new List<OlItem>();
            ListUpdatesArtikelNumber = ListOfOlItems
                .Select(item => int.TryParse(item?.ArtNr, out int artNr) ? artNr : (int?)null)
                .Where(artNr => artNr.HasValue)
                .Select(artNr => artNr.Value)
                .Distinct()
                .ToList();

            if (string.IsNullOrEmpty(OloFirmwareVersionNbr) && internalOloVersions != null && internalOloVersions.Count > 0)
            {
                OloFirmwareVersionNbr = internalOloVersions.OrderBy(v => ParseVersion(v) ?? new Version()).Last();
            }

            GetAndUpdateFirmwareStatus();
            return Task.CompletedTask;
        }

        public Task UpdateCurrentDeviceFirmwareUpdateStatusAsync()
        {
            return Task.Run(() => GetAndUpdateFirmwareStatus());
        }

        /// <summary>
        /// Takes what the device reported in its properties reply (command 3/2 or 3/9).
        /// </summary>
        public void UpdateDeviceFirmwarePropeties(ResponseCmd32 responseCommandResult)
        {
            if (responseCommandResult == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(responseCommandResult.deviceShortName))
            {
                DeviceShortName = responseCommandResult.deviceShortName;
            }

            SwCurrentVersionNo = responseCommandResult.softVersion;
            DeviceCurrentSwLicenseVersion = responseCommandResult.swVersionGroup;
            IsSDCardConnected = responseCommandResult.isSDCardConnected;
            CanHydrometteBeLocked = responseCommandResult.CanHydrometteBeLocked;
            CurrentFeaturesPattern = responseCommandResult.featurePattern?.ToArray() ?? new long[0];
            SetDeviceOperationMode(responseCommandResult.deviceStatus);
            IsDeviceConnected = true;
            DateTimeLastUsbConnection = DateTime.Now;
            GetAndUpdateFirmwareStatus();
        }

        /// <summary>
        /// A copy with its own arrays and lists; the event subscribers are not copied.
        /// </summary>
        protected object DeepClone(ABrarerixDevice device)
        {
            var copy = (ABrarerixDevice)device.MemberwiseClone();
            copy.CurrentFeaturesPattern = (long[])device.CurrentFeaturesPattern?.Clone();
            copy.CurrentFeaturesPatternFlags = (bool[])device.CurrentFeaturesPatternFlags?.Clone();
            copy.ListOfOlItems = new List<OlItem>(device.ListOfOlItems);
            copy.ListUpdatesArtikelNumber = new List<int>(device.ListUpdatesArtikelNumber);
            return copy;
        }

        /// <summary>
        /// Firmware group A is the basic version, B the advanced one.
        /// </summary>
        protected string GetCustomizedFirmwareGroupName(EDeviceFirmwareGroup firmwareGroup)
        {
            switch (firmwareGroup)
            {
                case EDeviceFirmwareGroup.BASIS_VERSION:
                    return "A";
                case EDeviceFirmwareGroup.ADVANCED_VERSION:
                    return "B";
                default:
                    return firmwareGroup.ToString();
            }
        }

        protected bool IsGivenSwGroupAbcValid(EDeviceFirmwareGroup firmwareGroup)
        {
            return Enum.IsDefined(typeof(EDeviceFirmwareGroup), firmwareGroup);
        }

        private static Version ParseVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return null;
            }

            var digits = new string(version.Where(c => char.IsDigit(c) || c == '.').ToArray()).Trim('.');
            if (!digits.Contains("."))
            {
                digits += ".0";
            }

            return Version.TryParse(digits, out Version result) ? result : null;
        }
    }
}
