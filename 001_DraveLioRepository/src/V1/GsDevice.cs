/*
 * Converts device records between the ABrarerixDevice model and a JSON DTO. mapModelObject turns a
 * BrarerixDevice into a GsDevice tagged by class name, copying status, version, list and date
 * fields and the feature-flag array element by element. mapModelObjectInverse checks the tag and
 * rebuilds a BrarerixDevice through its constructor and setters. The list helpers apply these to
 * each item, return empty collections for null input and keep null entries for devices that do not
 * map, so counts and positions are preserved.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Model;
using DraveLio.Model.Devices;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract device goes through BrarerixDeviceConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixDeviceConverter))]
    public abstract class AGsBrarerixDevice
    {
        public int CountRequestCloud { get; set; }

        /// <summary>
        /// Starts as 32 false flags; mapModelObject writes into this array by index, so the model's
        /// flag array may hold at most 32 entries when mapped.
        /// </summary>
        protected bool[] currentFeaturesPatternFlags = new bool[32];


        /// <summary>
        /// The setter replaces the array outright, so after loading its length follows the stored
        /// data rather than the initial 32.
        /// </summary>
        public bool[] CurrentFeaturesPatternFlags
        {
            get => currentFeaturesPatternFlags;
            set => currentFeaturesPatternFlags = value;
        }


        public EFirmwareDeviceStatus CurrentFirmwareStatus { get; set; }
        public string? CustomName { get; set; }
        public DateTime? DateFirmwareCheck { get; set; }
        public DateTime? DateLastConnection { get; set; }
        public EDeviceFirmwareGroup DeviceCurrentSwLicenseVersion { get; set; }
        public EDeviceStatus DeviceOperationMode { get; set; }
        public string? DeviceSerialNumber { get; set; }
        public string? BrarerixType { get; set; }
        public bool IsItemSelected { get; set; }
        public bool IsSerialNumberInLockList { get; set; }
        public bool IsSerialNumberInResetList { get; set; }
        public string? ServiceAuthorizedVersionNo { get; set; }
        public string? ServiceDeviceSwGroupABC { get; set; }
        public EOloExceptionServiceFault ServiceUpdateFault { get; set; }
        public string? SwCurrentVersionNo { get; set; }

        /// <summary>
        /// Starts as an empty list and can be replaced only inside this class, where the mappers
        /// assign the model's list.
        /// </summary>
        public List<int> ListUpdatesArtikelNumber { get; private set; } = new();

        /// <summary>
        /// A null list gives an empty collection; each entry goes through mapModelObjectInverse, so
        /// null entries or ones that do not restore stay as null items.
        /// </summary>
        public static ObservableCollection<ABrarerixDevice> mapModelDeviceListInverse(List<AGsBrarerixDevice>? devicesList)
        {
            ObservableCollection<ABrarerixDevice> result = new ObservableCollection<ABrarerixDevice>();

            if (devicesList == null) { return result; }

            foreach (AGsBrarerixDevice input in devicesList)
            {
                result.Add(AGsBrarerixDevice.mapModelObjectInverse(input));
            }

            return result;
        }

        /// <summary>
        /// Devices that are not ABrarerixDevice reach mapModelObject as null and are stored as null
        /// entries.
        /// </summary>
        public static List<AGsBrarerixDevice> mapModelListDevices(ObservableCollection<IBrarerixDevice> devicesList)
        {
            List<AGsBrarerixDevice> result = new List<AGsBrarerixDevice>();
            // A null collection returns an empty list, never null.
            if (devicesList == null)
            {
                return result;
            }
            foreach (IBrarerixDevice brarerixDevice in devicesList)
            {
                result.Add(AGsBrarerixDevice.mapModelObject(brarerixDevice as ABrarerixDevice));
            }

            return result;
        }

        /// <summary>
        /// Only BrarerixDevice instances are mapped; any other type returns null.
        /// </summary>
        public static AGsBrarerixDevice? mapModelObject(IBrarerixDevice deviceIn)
        {
            AGsBrarerixDevice? output = null;
            // The is test also accepts subclasses of BrarerixDevice, which are stored as plain
            // GsDevice; null fails it and returns null.
            if (deviceIn is BrarerixDevice)
            {
                output = new GsDevice();
                output.BrarerixType = typeof(GsDevice).Name;
                output.CountRequestCloud = deviceIn.CountRequestCloud;
                output.CurrentFirmwareStatus = deviceIn.CurrentFirmwareStatus;
                output.CustomName = deviceIn.CustomName;
                output.DateFirmwareCheck = deviceIn.DateFirmwareCheck;
                // Several names differ between model and DTO: DateTimeLastUsbConnection is stored
                // as DateLastConnection, OloFirmwareVersionNbr as ServiceAuthorizedVersionNo and
                // PelnonoOtaSwAuthorizedGroupABC as ServiceDeviceSwGroupABC.
                output.DateLastConnection = deviceIn.DateTimeLastUsbConnection;
                output.DeviceSerialNumber = deviceIn.DeviceSerialNumber;
                output.SwCurrentVersionNo = deviceIn.SwCurrentVersionNo;
                output.IsItemSelected = deviceIn.IsItemSelected;
                output.ServiceAuthorizedVersionNo = deviceIn.OloFirmwareVersionNbr;
                output.ServiceDeviceSwGroupABC = deviceIn.PelnonoOtaSwAuthorizedGroupABC;
                output.DeviceOperationMode = deviceIn.DeviceOperationMode;
                output.DeviceCurrentSwLicenseVersion = deviceIn.DeviceCurrentSwLicenseVersion;
                output.IsSerialNumberInLockList = deviceIn.IsSerialNumberInLockList;
                output.IsSerialNumberInResetList = deviceIn.IsSerialNumberInResetList;
                output.ListUpdatesArtikelNumber = deviceIn.ListUpdatesArtikelNumber;
                // Flags are copied by index into this DTO's own 32-element array instead of
                // replacing the array.
                if (deviceIn.CurrentFeaturesPatternFlags != null)
                {
                    for (int i = 0; i < deviceIn.CurrentFeaturesPatternFlags.Length; i++)
                    {
                        output.CurrentFeaturesPatternFlags[i] = deviceIn.CurrentFeaturesPatternFlags[i];
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// BrarerixType must be set, since Equals is called on it; only GsDevice is restored,
        /// anything else gives null.
        /// </summary>
        public static ABrarerixDevice? mapModelObjectInverse(AGsBrarerixDevice? deviceIn)
        {
            if (deviceIn == null) { return null; }
            ABrarerixDevice? output = null;
            // string.Equals is ordinal and case-sensitive, so only the exact text GsDevice passes.
            if (deviceIn.BrarerixType.Equals(nameof(GsDevice)))
            {
                // The tag must match the object's real type: a GsDevice tag on an object of
                // another type makes this null and the next line fails.
                GsDevice deviceInCheck = (deviceIn as GsDevice)!;
                // Serial number and firmware status go through the constructor; the serial number
                // is set again below.
                output = new BrarerixDevice(deviceInCheck.DeviceSerialNumber, deviceInCheck.CurrentFirmwareStatus);
                output.CountRequestCloud = deviceInCheck.CountRequestCloud;
                output.CustomName = deviceInCheck.CustomName;
                output.DateFirmwareCheck = deviceInCheck.DateFirmwareCheck;
                output.DateTimeLastUsbConnection = deviceInCheck.DateLastConnection;
                output.DeviceSerialNumber = deviceInCheck.DeviceSerialNumber;
                output.IsItemSelected = deviceInCheck.IsItemSelected;
                output.OloFirmwareVersionNbr = deviceInCheck.ServiceAuthorizedVersionNo;
                output.PelnonoOtaSwAuthorizedGroupABC = deviceIn.ServiceDeviceSwGroupABC;
                output.SetDeviceOperationMode(deviceIn.DeviceOperationMode);
                output.SwCurrentVersionNo = deviceIn.SwCurrentVersionNo;
                output.DeviceCurrentSwLicenseVersion = deviceIn.DeviceCurrentSwLicenseVersion;
                output.IsSerialNumberInLockList = deviceIn.IsSerialNumberInLockList;
                output.IsSerialNumberInResetList = deviceIn.IsSerialNumberInResetList;
                output.ListUpdatesArtikelNumber = deviceIn.ListUpdatesArtikelNumber;
                // Flags are written by index into the array the new model already holds, so that
                // array must be at least as long as the stored one.
                if (deviceIn.CurrentFeaturesPatternFlags != null)
                {
                    for (int i = 0; i < deviceIn.CurrentFeaturesPatternFlags.Length; i++)
                    {
                        output.CurrentFeaturesPatternFlags[i] = deviceIn.CurrentFeaturesPatternFlags[i];
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Same mapping as mapModelListDevices but returning an ObservableCollection; a null input
        /// gives an empty one.
        /// </summary>
        public static ObservableCollection<AGsBrarerixDevice> mapperListDevices(ObservableCollection<IBrarerixDevice>? input)
        {
            ObservableCollection<AGsBrarerixDevice> result = new ObservableCollection<AGsBrarerixDevice>();
            if (input == null) { return result; }

            foreach (IBrarerixDevice dev in input)
            {
                result.Add(AGsBrarerixDevice.mapModelObject(dev as ABrarerixDevice));
            }

            return result;
        }

        /// <summary>
        /// Maps model devices to DTOs through mapModelObject, the same direction as
        /// mapModelListDevices; a null input gives an empty list.
        /// </summary>
        public static List<AGsBrarerixDevice> mapperListDevicesReverse(ObservableCollection<ABrarerixDevice>? input)
        {
            List<AGsBrarerixDevice> result = new List<AGsBrarerixDevice>();
            if (input == null) { return result; }

            foreach (ABrarerixDevice dev in input)
            {
                result.Add(AGsBrarerixDevice.mapModelObject(dev));
            }

            return result;
        }
    }

    /// <summary>
    /// The only concrete device DTO; its class name is the tag mapModelObjectInverse accepts.
    /// </summary>
    public class GsDevice : AGsBrarerixDevice
    {
    }
}
