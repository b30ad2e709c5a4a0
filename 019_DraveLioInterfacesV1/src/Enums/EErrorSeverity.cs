/*
 * Ranks severity from Neutral 0 to EssentialError 4; Kt and Information names are aliases.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EErrorSeverity
    {
        Neutral,
        Info,
        Warning,
        Error,
        EssentialError,
        Information = Info,
        KtWarning = Warning,
        KtError = Error,
    }
}
