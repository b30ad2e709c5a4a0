/*
 * Severity levels numbered zero to four, from message to fatal error.
 */
namespace DraveLio.Aws.Core;

public enum ESeverity
{
    MESSAGE = 0,
    WARNING = 1,
    DEBUG = 2,
    ERROR = 3,
    FATAL_ERROR = 4
}
