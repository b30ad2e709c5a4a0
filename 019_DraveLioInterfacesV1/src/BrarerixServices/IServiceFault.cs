using System;
using System.Linq;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// EServiceError OK (0) is the default, so a fault with an unset code reads as success.
    /// </summary>
    public interface IServiceFault
    {     
        /// <summary>
        /// Fault MetaData from Service
        /// </summary>
        /// <value>The A-Enum error exception.</value>
        EOloExceptionServiceFault EServiceError { get; }

        /// <summary>
        /// Fault MetaData from Service
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        
    }
}
