namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// NO is 0, the value with no flag set. The other members take the single flags 1, 2 and 4.
    /// </summary>
    [System.Flags]
    public enum EBackGroundTaskType
    {
        NO,
        DEVICEPROPERTIESUPDATE,
        SERVICEFIRMAREUPDATE,
        SERVICEFIRMWAREUPGRADE = 4
    }
}
