/*
 * Chooses external browser (0) or embedded view (1); the four other names are aliases of these.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EDraveLioOpenMode
    {
        OPEN_IN_WEBROWSER,
        OPEN_IN_EMBEDDED,
        EXTERNAL_BROWSER = OPEN_IN_WEBROWSER,
        HTTP_URL = OPEN_IN_WEBROWSER,
        INLINE_APPLICATION = OPEN_IN_EMBEDDED,
        LOCAL_URL = OPEN_IN_EMBEDDED,
    }
}
