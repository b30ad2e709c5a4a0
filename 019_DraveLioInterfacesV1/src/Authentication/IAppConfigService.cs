namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// This interface  expose application settings
    /// </summary>
    public interface IAppConfigService
    {
        /// <summary>
        /// Absolute path of the stored account file.
        /// </summary>
        string AccountFileNameAbsolut { get; }

    }
}
