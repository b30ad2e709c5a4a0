/*
 * Static logging calls that take an error type and a message string, plus a LogEntry overload that
 * also takes group and command ids, held next to two static log file names.
 */
namespace DraveLio.LibUsbCom
{

    public class AppDraveLioComLogger
    {
        private static string m_customLogCommunication = "usb_custom_communication.log";
        private static string m_andere_log = "other_usb_log.log";

        public static void ClearFile()
        {
        }

        public static void LogEntry(string errorType, string errorMessage)
        {
        }

        public static void LogOtherEntry(string errorType, string errorMessage)
        {
        }

        /// <summary>
        /// Overload resolution picks this LogEntry only when both integer ids are passed;
        /// two-string calls bind to the shorter overload.
        /// </summary>
        public static void LogEntry(string errorType, string errorMessage, int GroupId, int commandId)
        {
        }

        public static void InitializeOtherFile()
        {
        }

        public static void LogDebugMode(string errorType, string errorMessage)
        {
        }

    }

}
