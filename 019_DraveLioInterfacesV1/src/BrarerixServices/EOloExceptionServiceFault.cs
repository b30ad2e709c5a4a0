/*
 * Service fault codes with older names as aliases; OK, NONE and None are all 0, the default value.
 */
namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Fault reported by the OLO service
    /// </summary>
    public enum EOloExceptionServiceFault
    {
        OK = 0,
        DEVICE_SERIAL_NUMBER_NOT_FOUND = 1,
        GANNXMLPARSERERROREXCEPTION = 2,
        ConnectionServiceFault = 3,
        DeviceUpdateVersionNoPelnono = 4,
        NONE = OK,
        None = OK,
        /// <summary>
        /// Same value 1 as DEVICE_SERIAL_NUMBER_NOT_FOUND, so either name matches.
        /// </summary>
        BrarerixKeyNotExistException = DEVICE_SERIAL_NUMBER_NOT_FOUND,
        BrarerixXmlParserErrorException = GANNXMLPARSERERROREXCEPTION,
    }
}
