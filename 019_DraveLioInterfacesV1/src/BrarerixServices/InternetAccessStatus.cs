using System;
using System.Linq;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Ping Statup for checking actual Status of Cloud Service
    /// </summary>
    public enum InternetAccessStatus
    {
        /// <summary>
        /// No Connection internet 
        /// Exception Error
        /// </summary>
        NO_INTERNET_CONNECTION,

        /// <summary>
        /// Connection internet
        /// #Warning Latest Firmware 
        /// No Firmware Update Available Message
        ///or
        ///Serial number don't found
        ///from cloud
        /// S-Record find
        ///from cloud
        ///Device Status Late Boot or 
        /// Device Mode product
        /// </summary>
        INTERNET_CONNECTION_OK,

        /// <summary>
        /// Device service no reachable
        /// </summary>
        SERVER_NO_REACHABLE
    }
}
