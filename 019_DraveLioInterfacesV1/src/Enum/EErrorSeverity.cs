/*
 * Severity levels with rising numbers, so numeric comparisons order them from Neutral to Error.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EErrorSeverity
    {
        Neutral = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }
}
