using System;
using System.IO;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Reads the archived project folders through the archive service, and brings the folders of
    /// older archives to the current name of their metadata folder ("AppMetaData" became
    /// "App-MetaData", as the archive service renames it when it unpacks).
    /// </summary>
    public class ServiceDeserializedProjectFolders : IServiceDeserializedProjectFolders
    {
        public Task OnExecuteDeserializedArchivedProjectFoldersAsync()
        {
            return DialogIoc.Instance.Resolve<IBrarerixAppArchiveService>().ReadZipFilesWithoutUnzippedAsync();
        }

        public Task RenameAllArchiveConfigFilesNameAsync(IBrarerixApplication brarerixApp)
        {
            var archiveDirectory = brarerixApp?.BrarerixAppConfigData?.ArchiveDirectory;
            return Task.Run(() =>
            {
                if (string.IsNullOrEmpty(archiveDirectory) || !Directory.Exists(archiveDirectory))
                {
                    return;
                }
                foreach (var folder in Directory.GetDirectories(archiveDirectory))
                {
                    var oldName = Path.Combine(folder, "AppMetaData");
                    var newName = Path.Combine(folder, "App-MetaData");
                    try
                    {
                        if (Directory.Exists(oldName) && !Directory.Exists(newName))
                        {
                            Directory.Move(oldName, newName);
                        }
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("RenameAllArchiveConfigFilesNameAsync", ex);
                    }
                }
            });
        }
    }
}
