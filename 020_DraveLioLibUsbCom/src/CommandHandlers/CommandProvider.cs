namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// The framing characters of a CH17 frame: STX opens it, '#' separates the header fields, ETX
    /// closes it.
    /// </summary>
    public static class CommandProvider
    {
        public const char STXASCII = '\u0002';
        public const char ETXASCII = '\u0003';
        public const char SHARPSIGN = '#';
    }
}
