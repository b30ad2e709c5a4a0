/*
 * Lists command result types, each carrying a StringValue attribute with its text form.
 */
using DraveLio.Constants;

namespace DraveLio.Communication
{
    public enum EnumCMDType
    {
        [StringValue("INVALID_CMD")]
        InvalidCMD = -1,
        [StringValue("VALID_CMD")]
        ValidCMD = 0,
        [StringValue("ERROR_CMD")]
        ErrorCMD = 1,
        /// <summary>
        /// Unnumbered members count on from ErrorCMD = 1, so WarningCMD is 2 up to CrcOKCMD at 10,
        /// and inserting one shifts all later values.
        /// </summary>
        [StringValue("WARNING_CMD")]
        WarningCMD,
        [StringValue("INFO_CMD")]
        InfoCMD,
        [StringValue("ACK_CMD")]
        AckCMD,
        [StringValue("TASK_NOT_DONE_CMD")]
        TaskNotDoneCMD,
        [StringValue("TASK_DONE_CMD")]
        TaskDoneCMD,
        [StringValue("TRANSMISSION_ERROR_CMD")]
        ErrorTransCMD,
        [StringValue("TRANSMISSION_OK_CMD")]
        TransOkCMD,
        [StringValue("CRC_ERROR_CMD")]
        ErrorCrcCMD,
        [StringValue("CRC_OK_CMD")]
        CrcOKCMD,
    }
}
