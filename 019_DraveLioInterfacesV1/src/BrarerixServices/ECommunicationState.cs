namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Communication state mirror for gui
    /// </summary>
    public enum ECommunicationState
    {
        /// <summary>
        /// Same names and order as WCF CommunicationState, Created 0 to Faulted 5.
        /// </summary>
        Created,
        Opening,
        Opened,
        Closing,
        Closed,
        Faulted
    }
}
