namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Log Status
    /// </summary>
    public enum ELogStatus
    {
        /// <summary>
        /// Installiert is 0 and so the default of an unset status.
        /// </summary>
        Installiert,
        Heruntergeladen,
        Storniert
    }
}
