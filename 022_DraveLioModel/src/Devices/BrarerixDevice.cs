/*
 * Models one device for the UI and for DataContract serialization: serial number, firmware status
 * and firmware group are turned into a fault message and label texts taken from the Resources
 * class. FaultMessage and LabelTextActualFirmware both treat two fixed serial strings as a sign
 * that no usable serial was read, and check them before any firmware status. The group property
 * raises change notification on set. The cloud check combines the service fault, the current group
 * and a validity test of the group the service reports.
 */
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Runtime.Serialization; 
using Resources = DraveLio.Core.Resources.Resources;


namespace DraveLio.Model.Devices
{
    /// <summary>
    /// The explicit Name and Namespace fix the contract identity, so serialized data is matched by
    /// these strings rather than by the CLR type name.
    /// </summary>
    [DataContract(Name = "BrarerixDevice", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Devices")]
    public class BrarerixDevice : ABrarerixDevice
    {
        public BrarerixDevice()
        {
        }

        /// <summary>
        /// This is serialized as DeviceSwVersionGroup, while the setter's notification uses the CLR
        /// property name, so bindings and stored data refer to it by different names.
        /// </summary>
        [DataMember(Name = "DeviceSwVersionGroup", Order = 1)]
        public override EDeviceFirmwareGroup DeviceCurrentSwLicenseVersion
        {
            get { return m_DeviceFirmwareGroup; }
            // The value is kept in the base-class field m_DeviceFirmwareGroup. The notification
            // fires on every set, even when the value does not change.
            set { m_DeviceFirmwareGroup = value; OnNotifyPropertyChanged("DeviceCurrentSwLicenseVersion"); }
        }

        #region Constructor/Destructor
        public BrarerixDevice (string serialNumber) : 
            this()
            { DeviceSerialNumber = serialNumber; }

        /// <summary>
        /// This chains through the serial-number constructor, so both the serial and the status are
        /// set when construction ends.
        /// </summary>
        public BrarerixDevice(string serialNumber, EFirmwareDeviceStatus currentFirmwareStatus) :
            this(serialNumber)
        { CurrentFirmwareStatus = currentFirmwareStatus; }
        #endregion

        #region Public


        public override object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// Ermittelt den Status des Device Firmwarestandes
        /// </summary>
        /// <returns></returns>
        public EFirmwareDeviceStatus GetDeviceFirmwareStatus()
        {
            // This returns the stored field m_firmwareStatus directly, not the
            // CurrentFirmwareStatus property.
            return m_firmwareStatus;
        }

        /// <summary>
        /// Can be used for development to assign new genuine firmware version/CV/GPP without being assigned to nonfirmware version.
        /// </summary>
        /// <returns></returns>
        public override bool IsNonVersioningFirmwareVersionFoundInPelnonoOtaCloud()
        {
            // The result stays false unless there is no service fault and the current group is
            // G0001; only then does it depend on the group reported by the service.
            var result = false;
            // Both flags test the same condition, so the OR equals noPelnonoServiceFault alone.
            var noPelnonoServiceFault = this.ServiceUpdateFault == EOloExceptionServiceFault.None;

            var notificationSwitchedOff = this.ServiceUpdateFault == EOloExceptionServiceFault.None;

            if ((noPelnonoServiceFault || notificationSwitchedOff) && this.DeviceCurrentSwLicenseVersion == EDeviceFirmwareGroup.G0001)
            {
                result = IsGivenSwGroupAbcValid(this.ServiceDeviceFirmwareGroup);
            }
          

            return result;
            }



        #endregion


        #region Exceptions
        /// <summary>
        /// The checks run in a fixed order and the first match wins: the two serial strings, then
        /// the status values UpdateNewVersion, NewVersion and Actual, then the service fault. If
        /// nothing matches, the result is an empty string. DeviceSerialNumber must not be null,
        /// since Equals is called on it.
        /// </summary>
        public string FaultMessage
        {
            get
            {
                // The all-zero serial takes precedence, so such a device shows the serial text
                // even when its status is UpdateNewVersion.
                if (DeviceSerialNumber.Equals("00000000000000"))
                {
                    return Resources.TextDeviceSerialNumberICNotExists;
                }

                if (DeviceSerialNumber.Equals("Parameter name: SerialNumber not found"))
                {
                    return Resources.TextDeviceSerialNumberNotFrom;
                }

                if (CurrentFirmwareStatus == EFirmwareDeviceStatus.UpdateNewVersion)
                {
                    //1292	Durch Betätigen der Schaltfläche Update stellen Sie Ihr Gerät auf die neue Firmware Version
                    return Resources.TextNewFirmWareUpdate;
                }

                if (CurrentFirmwareStatus == EFirmwareDeviceStatus.NewVersion)
                {
                    //1227	Durch Betätigen der Schaltfläche Upgrade stellen Sie Ihr Gerät auf die neue Firmware Version
                    return Resources.TextNewFirmWareUpgrade;
                }

                if (CurrentFirmwareStatus == EFirmwareDeviceStatus.Actual)
                {
                    return Resources.TextFirmWareUpToDate;
                }

                // This is reached only when the status is none of the three above, and it returns
                // the same text as the unreadable-serial case.
                if (ServiceUpdateFault == EOloExceptionServiceFault.DeviceUpdateVersionNoPelnono)
                {
                    return Resources.TextDeviceSerialNumberNotFrom;
                }

                return ""; 
            }
        }
        #endregion

        #region UI-Labels
        public string LabelDeviceSerialNumber
        {
            get
            {
                return Resources.TextDeviceSerialNumber;
            }
        }

        public string LabelTextActualFirmware
        {
            get
            {
                // These are the same two strings as in FaultMessage. Example: the all-zero serial
                // gives the error text followed by "-00000000000000".
                var serialZero = DeviceSerialNumber.Equals("00000000000000");
                var serialInvalid = DeviceSerialNumber.Equals("Parameter name: SerialNumber not found");

                if (serialZero || serialInvalid)
                {
                    return Core.Resources.Resources.TextDeviceSerialNumberError + "-" + DeviceSerialNumber;
                }

                return Core.Resources.Resources.LabelTextActualFirmware;
            }
        }


        public string LabelTextCloudFirmwareGroup
        {
            get
            {
                return Resources.LabelTextUpdateFirmwareGroup ;
            }
        }

        public string LabelTextCloudFirmwareVersion
        {
            get
            {
                return Resources.LabelTextFirmwareVersion;
            }
        }

        public string LabelTextFirmwareGroup
        {
            get
            {
                return Resources.TextDeviceTyp; //"Gerätetypbezeichnung";
            }
        }
        #endregion

        public override string VersionGroupName
        {
            get
            {
                // The name is recomputed on each read, so it follows the current group; the group
                // setter notifies only for its own name, not for this property.
                return GetCustomizedFirmwareGroupName(DeviceCurrentSwLicenseVersion);
            }
        }
    }
}
