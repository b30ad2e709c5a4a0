namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// LOGBOOK Types
    /// </summary>
    public enum ELogBookType
    {
        /// <summary>
        /// LOGBOOK_DRAVELIO is 0, the value when nothing is assigned.
        /// </summary>
        LOGBOOK_DRAVELIO,
        LOGBOOK_GANNDEVICE
    }
}
