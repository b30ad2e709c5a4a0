namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Acknowledge values the group 4 parser sets on a reply; a CRC error is a NAK, as
    /// EnumUSB_CMD.ERROR.
    /// </summary>
    public enum eCommAcknowledgeTypes
    {
        ACK = EnumUSB_CMD.ACK_POLL,
        CRCError = EnumUSB_CMD.ERROR
    }
}
