namespace DraveLio.Interfaces.V1.Enum
{
    /// <summary>
    /// enumeration of compoundations data type of measurement data
    /// </summary>
    public enum EMessContainerType
    {
        DEFAULT = 0,
        CSVMESSCONTAINER = 1,
        GRIDATENCONTAINER = 2,
        LOGDATACONTAINER = 3
    }
}
