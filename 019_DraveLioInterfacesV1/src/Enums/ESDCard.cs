/*
 * SD card state; the default 0 is Connected, not SDCardDefault (-1).
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum ESDCard
    {
        SDCardDefault = -1,
        Connected,
        NoConnected,
        NoAccessible
    }
}
