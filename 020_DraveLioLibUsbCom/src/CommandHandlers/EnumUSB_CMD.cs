namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// The acknowledge byte of a CH17 reply (the one raw character after the command id in the
    /// reply header): ACK_POLL accepts the request, ERROR (NAK) refuses it or marks a reply
    /// whose payload does not match its CRC.
    /// </summary>
    public enum EnumUSB_CMD : byte
    {
        ACK_POLL = 0x06,
        ERROR = 0x15
    }
}
