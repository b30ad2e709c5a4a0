/*
 * Holds a device's reply to a USB query as JSON-mappable properties: identity, firmware version
 * and group, buffer sizes, SD-card and device status, and the device clock as text.
 * CurrentCh17DateTime turns that text into a DateTime, and IsFirmwareModeDetected checks the
 * status.
 */
using DraveLio.Interfaces.V1.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DraveLio.Interfaces.V1.UsbCom
{
    public class ResponseCmd32 : AUsbCommand
    {
        #region props

        public string deviceShortName { get; set; }

        public string serialNumber { get; set; }

        public string softVersion { get; set; }

        public int usbCommandBufferInSize { get; set; }

        public int usbCommandBufferOutSize { get; set; }

        public EDeviceFirmwareGroup swVersionGroup { get; set; }

        public bool isSDCardConnected { get; set; }

        public EDeviceStatus deviceStatus { get; set; }

        /// <summary>
        /// Device datetime, DD.MM.YYYY HH:MM:SS
        /// </summary>
        public string dateTime { get; set; }

        /// <summary>
        /// Returns null when dateTime is empty or does not exactly match "dd.MM.yyyy HH:mm:ss"; for
        /// example, a day without a leading zero or missing seconds also gives null instead of
        /// throwing.
        /// </summary>
        public DateTime? CurrentCh17DateTime
        {
            get
            {
                if (string.IsNullOrEmpty(dateTime))
                {
                    return null;
                }
                try
                {
                    return DateTime.ParseExact(dateTime, "dd.MM.yyyy HH:mm:ss",
                                                          CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        public List<long> featurePattern
        {
            get { return _listfeaturePattern; }
            set
            {
                _listfeaturePattern = value;
            }
        }

        public List<int> isWrittenEEprom { get; set; }

        public bool CanHydrometteBeLocked { get; set; }

        /// <summary>
        /// Starts as an empty list, but the setter stores whatever it is given, including null from
        /// a JSON payload.
        /// </summary>
        private List<long> _listfeaturePattern = new List<long>();

        /// <summary>
        /// JsonIgnore keeps this property and the next one out of Newtonsoft.Json serialization, so
        /// they hold only runtime connection state.
        /// </summary>
        [JsonIgnore]
        public bool IsDeviceConnected { get; set; }

        [JsonIgnore]
        public DateTime DateTimeLastUsbConnection { get; set; }

        #endregion

        #region methods

        public bool IsFirmwareModeDetected()
        {
            return this.deviceStatus == EDeviceStatus.FIRMWARE_MODE;
        }
        #endregion
    }
}
