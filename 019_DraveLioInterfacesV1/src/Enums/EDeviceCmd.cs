/*
 * Pairs sharing a value, 2 and 8, compare equal and cannot be told apart once cast.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Brarerix Device Commands
    /// </summary>
    public enum EDeviceCmd
    {
        ErrorGrIdLength = 2,
        ErrorIDCmdLength = 2,
        CRCLENGTH = 8,
        PacketID_LENGTH = 8,
        ACKLENGTH = 0x1,
    }
}
