namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Mess Container Type
    /// </summary>
    public enum EMessContainerType
    {
        /// <summary>
        /// DEFAULT is 0, so an unset container type reads as DEFAULT.
        /// </summary>
        DEFAULT,
        CSVMESSCONTAINER,
        GRIDATENCONTAINER,
        LOGDATACONTAINER
    }
}
