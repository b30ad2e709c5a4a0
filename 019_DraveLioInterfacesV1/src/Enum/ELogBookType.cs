namespace DraveLio.Interfaces.V1.Enum
{
    /// <summary>
    /// Members are numbered implicitly, and LOGBOOK_DRAVELIO is 0, the default.
    /// </summary>
    public enum ELogBookType
    {
        LOGBOOK_DRAVELIO,
        LOGBOOK_GANNDEVICE
    }
}
