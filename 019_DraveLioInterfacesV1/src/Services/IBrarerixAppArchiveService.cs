/*
 * Manages archived application zips. It archives the current app, reads zip files, deserializes an
 * unzipped directory into UnzippedBrarerixApp, and marks an archived app or a charge as selected.
 */
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IBrarerixAppArchiveService
    {
        IUnZipArchivedBrarerixAppList UnzippedBrarerixApp { get; }

        Task ArchiveTheCurrentAppAsync(IBrarerixApplication app);

        void DeserializeAndAddZipFile(IUnzipDirectory newZipped);

        Task DeserializeAndAddZipFileAsync(IUnzipDirectory newZipped);

        void FindSetChargeAsSelected(IBrarerixCharge charge);


        Task ReadZipFilesWithoutUnzippedAsync();

        void SetCurrentArchiveBrarerixAppAsSelected(int selectedIndex);
    }
}
