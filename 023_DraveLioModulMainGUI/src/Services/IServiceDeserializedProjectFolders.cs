using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Reads the archived project folders of the archive directory into the workspace.
    /// </summary>
    public interface IServiceDeserializedProjectFolders
    {
        Task OnExecuteDeserializedArchivedProjectFoldersAsync();

        Task RenameAllArchiveConfigFilesNameAsync(IBrarerixApplication brarerixApp);
    }
}
