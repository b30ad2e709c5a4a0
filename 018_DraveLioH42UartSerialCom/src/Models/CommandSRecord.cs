using System;
using DraveLio.Interfaces.V1.ComUSB;

namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    /// A firmware frame (2/2, or 5/5 for unit testing) carrying a group of S-records; the device
    /// acknowledges it with the number of records it received, which must equal CountSentSRecord.
    /// </summary>
    public class CommandSRecord : CommandH42Device, ISRecordAdd
    {
        /// <summary>
        /// S-records grouped into one frame at the start of an update; lowered while a group
        /// exceeds the frame size.
        /// </summary>
        public static int SIZE_SENT_SRECORD = 4;

        /// <summary>
        /// Start of the running update, for the remaining-time estimate.
        /// </summary>
        public static DateTime ProcessStarted { get; set; } = DateTime.Now;

        /// <summary>
        /// Number of frames of the running update.
        /// </summary>
        public static int TotalElements { get; set; }

        public static bool DebugIsFirmwareUpdateStarted { get; set; }

        /// <summary>
        /// Number of S-records ("{…}" groups) in this frame.
        /// </summary>
        public int CountSentSRecord { get; set; }
    }
}
