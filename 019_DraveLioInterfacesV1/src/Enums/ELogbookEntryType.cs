/*
 * Logbook entry categories numbered 0 to 9; cFehler is an alias sharing ERROR's value 1.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum ELogbookEntryType
    {
        NEUTRAL = 0,
        ERROR = 1,
        WARNING = 2,
        INFORMATION = 3,
        MESSAGE = 4,
        HELP = 5,
        DEBUG = 6,
        FATAL = 7,
        APPLICATION = 8,
        ERROR_OLO_EVALUATOR = 9,
        cFehler = ERROR,
    };
}
