namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Entity class for the last change log version
    /// </summary>
    public class LastChangeLogVersion
    {
        /// <summary>
        /// the flag as to whether this is a mandaory udpate
        /// </summary>
        public bool IsMandatoryUpdate { get; set; }

        /// <summary>
        /// the last available change log version
        /// </summary>
        public int LastVersion { get; set; }
    }
}
