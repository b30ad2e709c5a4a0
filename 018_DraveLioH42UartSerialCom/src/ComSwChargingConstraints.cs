/*
 * Plain data holders for the serial link: a firmware-checked flag with a device short name, three
 * buffer sizes, and a charge entry whose equality depends only on its index.
 */
using DraveLio.Core.Resources;

namespace DraveLio.H42UartSerialCom
{
    public class FirmwareProperties
    {
        public FirmwareProperties(bool isFirmwareChecked, string deviceShortName)
        {
            IsFirmwareChecked = isFirmwareChecked;
            DeviceShortName = deviceShortName;
        }

        public bool IsFirmwareChecked { get; set; }
        public string DeviceShortName { get; set; }
    }

    public class SerialDataBufferSize
    {
        public int BUFFER_SIZE_TRANSMIT { get; set; }
        public int BUFFER_SIZE_RECEIVED { get; set; }
        public int BUFFER_SIZE_PAYLOAD { get; set; }
    }

    public class ChargeBlueSerie
    {
        public string Name { get; set; }
        public int ChargeIndex { get; set; }
        public bool IsValid { get; set; }

        public override bool Equals(object chargeObj)
        {
            var charge = chargeObj as ChargeBlueSerie;
            // Name and IsValid are ignored, so two entries with the same ChargeIndex compare
            // equal; null or a non-ChargeBlueSerie argument gives false.
            return charge == null ? false : this.ChargeIndex == charge.ChargeIndex;
        }
    }
}
