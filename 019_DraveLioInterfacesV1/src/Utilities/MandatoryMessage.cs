namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// The entity class of the mandatory or nonmandatory messages
    /// </summary>
    public class MandatoryMessage
    {
        /// <summary>
        /// the flag as to whether the message is mandatory or not
        /// </summary>
        public bool IsMessageMandatory { get; set; }

        /// <summary>
        /// the message which will be displayed
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// the message details which will be displayed
        /// </summary>
        public string MessageDetails { get; set; }

        /// <summary>
        /// the minimal App verion to activate the message
        /// </summary>
        public int MinimumVersion { get; set; }

        /// <summary>
        /// the title of the message
        /// </summary>
        public string Titel { get; set; }
    }
}
