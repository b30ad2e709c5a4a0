namespace DraveLio.Interfaces.V1.Resources.Enums
{
    /// <summary>
    /// Command groups of the CH17 USB protocol.
    /// </summary>
    public enum EGroup
    {
        GROUP_3 = 3,
        GROUP_4 = 4,
        GROUP_6 = 6
    }
}
