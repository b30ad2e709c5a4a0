namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Identify the state of the DraveLio Data Blobs
    /// Intended to update and manage the different charges Data Blobs state
    /// </summary>
    public enum EBlobFileState
    {
        /// <summary>
        /// FILE_UNCHANGED is 0, so a default state means unchanged.
        /// </summary>
        FILE_UNCHANGED,
        /// <summary>
        /// Transfer direction is recorded so that upload and download can be told apart.
        /// </summary>
        FILE_UPLOADED,
        FILE_DOWNLOADED
    }
}
