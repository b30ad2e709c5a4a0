using DraveLio.Interfaces.V1.Enums;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.ComUSB
{
    /// <summary>
    /// This interface expose the response protocol that encapsulate enum error code and metadata
    /// </summary>
    public interface IResponseCmd
    {
        /// <summary>
        /// Acknowledgement byte of the response.
        /// </summary>
        byte ACKCmd { get; }

        /// <summary>
        /// Unique identifier that start at 0 and finish at 255
        /// </summary>
        int CmdId { get; set; }

        /// <summary>
        /// Cyclic Redundancy Checksum algorithm 
        /// </summary>
        uint Crc32 { get; set; }

        /// <summary>
        /// Identifier shared by the commands of one group; read-only.
        /// </summary>
        int GroupCmdId { get; }

        /// <summary>
        /// This list contain  error code writen to identify the encountered error during evaluation of the sent commandes
        /// </summary>
        List<EnErrorCode> ListeOfResponseCode { get; set; }

        /// <summary>
        /// Overall severity of the response, apart from the list of error codes.
        /// </summary>
        EErrorSeverity MessageSeverity { get; set; }

        /// <summary>
        /// This property represent the packet identifier correspond to the  first protocole package containing
        /// Protocole header data and send to PELNONO SD card device
        /// </summary>
        long PacketId { get; set; }

        /// <summary>
        /// Expose a text message of all parsed and group commands
        /// </summary>
        string ReceivedCmd { get; set; }
    }
}
