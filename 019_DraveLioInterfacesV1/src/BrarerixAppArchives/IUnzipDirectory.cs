namespace DraveLio.Interfaces.V1.BrarerixAppArchives
{
    /// <summary>
    /// Unzip Directory
    /// </summary>
    public interface IUnzipDirectory
    {
        /// <summary>
        /// this Name is application name and version Number
        /// will set in constructor
        /// Property is used for order it descending
        /// So Unzipping of recent version of Brarerix Application,that stores in First Directory Number
        /// </summary>
        string AppConfigFileName { get; set; }

        /// <summary>
        /// Archived Brarerix App stored here. is used also for directory setter in path combine
        /// </summary>
        string ArchiveDirectory { get; set; }

        /// <summary>
        /// if dll - > true or false thsi dll was unziped
        /// </summary>
        bool IsAlreadyExtracted { get; set; }
    }
}
