namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Result of a service ping
    /// </summary>
    public enum EPingResult
    {
        /// <summary>
        /// PING_OK is 0, so an unset result reads as success.
        /// </summary>
        PING_OK = 0,
        PING_FALEID = 1,
        OK = PING_OK,
        NOK = PING_FALEID,
    }
}
