/*
 * Categorises messages, NEUTRAL 0 being the default; Error equals ERROR (1) and CustomerInfo
 * equals INFORMATION (3).
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EErrorCategory
    {
        NEUTRAL,
        ERROR,
        WARNING,
        INFORMATION,
        MESSAGE,
        HELP,
        DEBUG,
        FATAL,
        APPLICATION,
        ERROR_OLO_EVALUATOR,
        CatchError,
        Exception,
        HidLibError,
        MethodBegin,
        Error = ERROR,
        CustomerInfo = INFORMATION,
    }
}
