/*
 * Logbook entry kinds with explicit values from 0 to 9, where NEUTRAL is 0 and so the default.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum ELogbookEntryType
    {
        NEUTRAL=0,
        ERROR=1,
        WARNING=2,
        INFORMATION=3,
        MESSAGE=4,
        HELP = 5,
        DEBUG = 6,
        FATAL = 7,
        APPLICATION=8,
        ERROR_OLO_EVALUATOR=9
    }
}
