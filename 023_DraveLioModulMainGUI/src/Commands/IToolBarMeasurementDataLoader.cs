using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Loads solutions, project folders and images into the workspace (ToolBarMeasurementDataLoader).
    /// </summary>
    public interface IToolBarMeasurementDataLoader
    {
        Task ImportASolutionFromTheSDCardAsync();

        Task ImportDraveLioProjectFolderToMainWorkspaceAsync(IBrarerixApplication brarerixAppIn);

        Task LoadImportedImagesFromCH17DeviceAsync(ICH17Application brarerixApp);

        Task LoadResourceImagesAndAssociateWithRelatedChargesAsync(IDraveLioProViewModel viewModel);
    }
}
