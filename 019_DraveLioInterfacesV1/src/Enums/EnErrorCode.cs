/*
 * Lists result and error codes numbered by position from NO_ERROR at 0, which is also the default.
 * Inserting or removing a member shifts every later number, so stored or sent codes would change
 * meaning.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EnErrorCode
    {
        NO_ERROR,
        Error,
        Warning,
        ElementNotFound,
        NotFreeIndexFound,
        /// <summary>
        /// Not every member is a failure: Found, Succes, CAN_SUCCESSFULLY_WRITE_ALL_DATA and
        /// FwUpdateSuccessful report success, so a value other than NO_ERROR is not always an
        /// error.
        /// </summary>
        Found,
        Invalid,
        Succes,
        NotSuccess,
        CONFIG_CANT_BE_READ ,     
        CRC_INVALID ,
        DIR_NOEXISTS ,
        DIR_NODEL ,
        FIL_NOEXISTS ,
        FIL_NODEL ,
        FILE_CANT_BE_Open ,
        FILE_CANT_BE_READ , 
        NO_SDCARD_FOUND , 
        CANT_INIT_SDCARD ,
        CANT_WRITE_TOFILE ,
        CANT_CLOSE_FILE ,
        CANT_CREATE_FILE , 
        CANT_WRITEDATA_TOFILE,
        CANT_DELETE_FILE ,
        DIRECTORY_NOFOUND ,
        DIRECTORY_CANT_BE_OPEN ,
        FRAME_ID_ALREADY_WRITTEN ,
        USB_COMMUNICATION_EXIT ,
        BRARERIX_DEVICE_STILL_ALIVE  ,
        BRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE,
        FATAL_ERROR_DURING_COMMUNICATION ,
        CANT_NOT_WRITE_ALL_SENT_DATA ,
        CAN_SUCCESSFULLY_WRITE_ALL_DATA ,
        DEVICE_UNREACHABLE ,
        CANT_MOUNTED_LOGICAL_DRIVE ,
        EXCEPTION_ERROR_FROM_HOST ,
        CUSTOM_USER_MESSAGE_INFO,
        DIRECTORY_APP_CAN_NOT_OPENED,
        SDCARD_FILELENGTH_TOOLONG,
        CAN_NOT_READ_JSON_ATTRIBUT,

        /// <summary>
        /// Position numbering makes CalNoCalibrationDiff 40, right after CAN_NOT_READ_JSON_ATTRIBUT
        /// at 39.
        /// </summary>
        CalNoCalibrationDiff,
        CalFactorZero,
        CalLevelTooHight,
        CalFactorNoValidNumber,
        Calfactor01,
        ConMeasmodespecIsSD,
        ConReportSDFileNotExists,
        BrarerixMachineReceivedInterrupt,
        BrarerixMachineSetNotPossible,
        FwUpdateSuccessful,
        BrarerixFlashEraseManualAbort,
        BrarerixFlashEraseManualStart,
        BrarerixFlashEraseManualEnd,
        ReportPrintEngineApplicationFileNotFound,
        NewVersionAviableMessage,
        PrintInvoiceReportTemplate_CannotWriteToFile,
        PrintReportTemplate_CannotWriteToFile,
        WarningDoYouWantToReplaceTheDocumentExist,
        PrintDocumentsFileName,
        ExceptionDataSupportIsNotAllowToDelete,
        ExceptionDatabaseURLNotAvailable,
        E1008EmptyFile,
        ERROR_SHORTNAMES_NOT_ALLOWED,
        /// <summary>
        /// Error004 is the last member, 63, not 4; codes appended after it keep earlier numbers
        /// stable.
        /// </summary>
        Error004,
    }
}
