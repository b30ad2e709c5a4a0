/*
 * Groups three awaitable archive commands. Archiving the current project folder reports its
 * outcome as a bool.
 */
using DraveLio.Interfaces.V1.ViewModels;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IAppCommandsArchiveService
    {
        Task<bool> ArchiveCurrentProjectFolderAsync();

        Task ClearCurentDraveLioProWorkspaceAsync();

        Task DoExecuteOpenArchivedProjectAsync();
    }
}
