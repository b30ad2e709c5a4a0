namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// CH17 command groups as the reply parsers name them.
    /// </summary>
    public enum EnGroupCmd
    {
        DataGroup = 4
    }
}
