using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Gives the root data directory and the application for the current workspace.
    /// </summary>
    public interface ICoreDomainAppService
    {
        /// <summary>
        /// RootPath
        /// </summary>
        string RootPath { get; }

        /// <summary>
        /// GetBrarerixAppForCurrentWorkspace
        /// </summary>
        /// <returns></returns>
        IBrarerixApplication GetBrarerixAppForCurrentWorkspace();

        /// <summary>
        /// SetDefaultRootPath
        /// </summary>
        void SetDefaultRootPath(string rootPath);
    }
}
