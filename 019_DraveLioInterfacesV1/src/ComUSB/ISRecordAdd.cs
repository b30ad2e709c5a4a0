namespace DraveLio.Interfaces.V1.ComUSB
{
    /// <summary>
    /// This interface expose the count of sent S-records
    /// </summary>
    public interface ISRecordAdd
    {
        /// <summary>
        /// Running count of S-records already sent; settable so that it can be reset.
        /// </summary>
        int CountSentSRecord { get; set; }
    }
}
