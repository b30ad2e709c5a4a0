using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Exposed S Record List form Github 
    /// </summary>
    public interface ISRecordCollection
    {
        /// <summary>
        /// retrieved Data from device service(github)
        /// </summary>
        string Data { get; }

        /// <summary>
        /// Content of Each S Record line
        /// </summary>
        List<string> ListOfSRecord { get; }
      
        /// <summary>
        /// Validation of retriev Data
        /// checksum operation
        /// </summary>
        /// <returns>true - no error, else false</returns>
        bool AreRetrievedSRecordValid();
    }
}
