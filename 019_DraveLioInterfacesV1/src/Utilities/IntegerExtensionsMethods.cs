/*
 * Extension that tells whether an int equals the marker value -32768.
 */
namespace DraveLio.Interfaces.V1.Utilities
{
    public static class IntegerExtensionsMethods
    {
        private const int BrarerixInvalid = -32768;

        public static bool IsInvalidBrarerixNumber(this int value)
        {
            return value == BrarerixInvalid;
        }
    }
}
