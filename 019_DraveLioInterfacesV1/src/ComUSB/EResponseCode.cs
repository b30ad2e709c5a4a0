namespace DraveLio.Interfaces.V1.ComUSB
{
    /// <summary>
    /// This enumeration expose response code retrieved from the evaluation of the processed commandes
    /// </summary>
    public enum EResponseCode
    {
        /// <summary>
        /// DEFAULT (-1) marks a code that has not yet been set; OK is 0.
        /// </summary>
        DEFAULT = -1,
        OK = 0,
        /// <summary>
        /// The specified USB device is not found
        /// </summary> 
        DEVICE_NOTFOUND = 1,
        /// <summary>
        /// Network and server failures are kept apart from USB device failures.
        /// </summary>
        SERVER_NOT_REACHABLE = 2,
        ERROR_OCCURED = 3,
        /// <summary>
        /// The serial number was rejected for its format, before any lookup.
        /// </summary>
        INVALID_SERIAL_NUMBER_FORMAT = 4,
        /// <summary>
        /// User  is known an authentication has succeded, but we cannot say more about pure authorization because there could be a valid token but not yet expired
        /// </summary>
        AUTHORIZED_USER = 5,
        /// <summary>
        /// Unlike AUTHORIZED_USER, this means the user was refused.
        /// </summary>
        UN_AUTHORIZED_USER = 6
    }
}
