namespace DraveLio.Interfaces.V1.Enums
{
    public enum EDraveLioOpenMode
    {
        /// <summary>
        /// OPEN_IN_WEBROWSER is 0 and so the default of an unset value.
        /// </summary>
        OPEN_IN_WEBROWSER,
        OPEN_IN_EMBEDDED
    }
}
