using FTD2XX_NET;

namespace DraveLio.Interfaces.V1.H42
{
    /// <summary>
    /// IBrarerixFdtiDevice
    /// </summary>
    public interface IBrarerixFdtiDevice
    {
        /// <summary>
        /// The port name
        /// </summary>
        string ComportName { get; }

        /// <summary>
        /// Description of Fdti UART
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value> The flags.</value>
        uint Flags { get; }

        /// <summary>
        /// Gets the location of the loc.
        /// </summary>
        /// <value> The loc identifier.</value>
        uint LocId { get; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value> The serial number.</value>
        string SerialNumber { get; }

        /// <summary>
        /// bl-H-42`s type
        /// </summary>
        /// <value> The type.</value>
        FTDI.FT_DEVICE Type { get; }
    }
}
