/*
 * Holds a device's serial number, short name, selection flag and firmware-version strings as a
 * bindable data contract. Each setter stores its value and raises PropertyChanged with its
 * property name, so bound views refresh. Equals and GetHashCode work off the serial number, and
 * GetAPI returns the object itself as a requested service interface.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// Equality and hashing are based only on DeviceSerialNumber, so devices with the same serial
    /// count as one entry in sets and dictionaries. A data contract, so that the model's devices
    /// (data contracts themselves) can be saved and copied with the applications.
    /// </summary>
    [DataContract]
    public class BrarerixDeviceBase : IBrarerixDeviceBase, IServiceBase, INotifyPropertyChanged
    {
        private string m_authorizedSwVersion;
        /// <summary>
        /// These string fields start empty here, but DataContractSerializer does not run field
        /// initializers, so after loading, any member missing from the data is null.
        /// </summary>
        private string m_deviceSerialNumber = "";
        private string m_DeviceShortName = "";
        private bool m_IsItemSelected;
        private string m_swVersionGroupABC = "";
        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public string DeviceSerialNumber
        {
            get { return m_deviceSerialNumber; }
            set
            {
                m_deviceSerialNumber = value;
                OnNotifyPropertyChanged();
            }
        }

        [DataMember]
        public string DeviceShortName
        {
            get { return m_DeviceShortName; }
            set
            {
                m_DeviceShortName = value;
                OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        /// IsItemSelected has no DataMember, so selection is neither saved nor copied and reads
        /// false after deserialization.
        /// </summary>
        public bool IsItemSelected
        {
            get { return m_IsItemSelected; }
            set
            {
                m_IsItemSelected = value;
                OnNotifyPropertyChanged();
            }
        }

        [DataMember]
        public string PelnonoOtaSwAuthorizedGroupABC
        {
            get { return m_swVersionGroupABC; }
            set
            {
                m_swVersionGroupABC = value;
                OnNotifyPropertyChanged();
            }
        }

        [DataMember]
        public string OloFirmwareVersionNbr
        {
            get { return m_authorizedSwVersion; }
            set
            {
                m_authorizedSwVersion = value;
                OnNotifyPropertyChanged();
            }
        }

        public override bool Equals(object otherdeviceInfos)
        {
            // Any IBrarerixDeviceBase can be compared, not only this class, so the comparison can
            // go across different types.
            var testDeviceInfos = otherdeviceInfos as IBrarerixDeviceBase;
            bool is_equal = false;

            if (testDeviceInfos == null)
            {
                is_equal = false;
            }
            else
            {
                // Both serials must be non-null and match by ordinal, case-sensitive comparison:
                // "AB12" equals "AB12" but not "ab12". A null serial gives false, even when a
                // device is compared with itself.
                is_equal = this.DeviceSerialNumber != null && (testDeviceInfos != null && testDeviceInfos.DeviceSerialNumber != null)
                    && this.DeviceSerialNumber.Equals(testDeviceInfos.DeviceSerialNumber);
            }

            return is_equal;
        }

        public T GetAPI<T>()
            where T : class, IServiceBase
        {
            // Returns null when this class does not implement T.
            return this as T;
        }

        public override int GetHashCode()
        {
            return this.DeviceSerialNumber.GetHashCode();
        }

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The name comes from CallerMemberName; setters raise this even when the value is
            // unchanged.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
