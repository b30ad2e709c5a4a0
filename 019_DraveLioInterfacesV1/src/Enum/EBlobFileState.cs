/*
 * States a blob file can be in, where FILE_UNCHANGED is 0 and so the default value.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EBlobFileState
    {
        FILE_UNCHANGED,
        FILE_UPLOADED,
        FILE_DOWNLOADED
    }
}
