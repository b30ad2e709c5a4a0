namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Mess Dauer Time
    /// </summary>
    public enum EMessDauerType
    {
        /// <summary>
        /// Second is 0 and the default; the rest follow by order.
        /// </summary>
        Second,
        Minute,
        Hour,
        Day
    }
}
