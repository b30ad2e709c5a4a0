/*
 * Length constants kept in one enum, where several members share the value 2 or 8.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EDeviceCmd
    {
        ErrorGrIdLength = 2,
        ErrorIDCmdLength = 2,
        CRCLENGTH = 8,
        PacketID_LENGTH = 8,
        ACKLENGTH=1
		
    }
}
