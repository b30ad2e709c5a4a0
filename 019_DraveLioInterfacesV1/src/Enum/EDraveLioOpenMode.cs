/*
 * Where something is opened: in a web browser (0, the default) or embedded (1).
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EDraveLioOpenMode
    {
        OPEN_IN_WEBROWSER,
        OPEN_IN_EMBEDDED
    }
}
