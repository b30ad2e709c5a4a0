/*
 * Declares the operations that load, save and delete configuration and metadata for the whole
 * application, a project or a charge. Most members take an IAppDBSettings; the application-level
 * members take the ABrarerixApplication instead. Both applications in this model resolve it from
 * the DialogIoc container.
 */
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.Projects;

namespace DraveLio.Model.Repository
{
    public interface IProjectMetaRepository
    {
        void DeleteAllChargeContentsConfigCsvAndMetaData(ABrarerixProject item, ABrarerixCharge aBrarerixCharge, IAppDBSettings settings);
        /// <summary>
        /// Called by both applications' DeleteAllProjectsAndChargeXmlMetaDataAsync inside Task.Run,
        /// with the application taken from AppDataContext, which may be null after the cast.
        /// </summary>
        void DeleteAllProjectsAndChargeXmlMetaData(ABrarerixApplication brarerixApp);
        bool DeleteChargeConfig(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings settings);
        bool DeleteChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings settings);
        bool DeleteProjectConfigAndMetaData(ABrarerixProject projectItem, IAppDBSettings settings);
        bool DeleteProjectMetaData(ABrarerixProject projectItem, IAppDBSettings settings);
        Task LoadAllProjectXmlMetaDataAsync(ABrarerixApplication brarerixApp);
        void LoadChargeXmlMetadata(ABrarerixProject project, ABrarerixCharge batch);
        void LoadProjectXmlMetaData(ABrarerixProject project, IAppDBSettings settings);
        void SaveAllProjectConfigAndXmlMetaData(ABrarerixApplication brarerixApp);
        /// <summary>
        /// Unlike the other save members, it returns the charge configuration as an
        /// AJsonChargeConfig.
        /// </summary>
        Interfaces.V1.JSON.AJsonChargeConfig SaveChargeConfigData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings settings);
        bool SaveChargeConfigDataAndMetaData(ABrarerixProject brarerixSDCardProject, ABrarerixCharge charge, IAppDBSettings settings);
        bool SaveChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge projectItem, IAppDBSettings settings);
        void SaveProjectChargeConfigData(IBrarerixProject project, ABrarerixCharge charge, IAppDBSettings settings);
        void SaveProjectConfigAndMetaData(ABrarerixProject projectNew, IAppDBSettings settings);
        bool SaveProjectConfigData(ABrarerixProject projectItem, IAppDBSettings settings);
        bool SaveProjectsXmlMetaData(ABrarerixApplication brarerixApplication);
        bool SaveProjectXmlMetaData(ABrarerixProject project, IAppDBSettings settings);
        void SetDefaultSelectedProjectAndCharge(ABrarerixApplication brarerixApplication);
        /// <summary>
        /// Task-returning form of the member above, taking the same argument.
        /// </summary>
        Task SetDefaultSelectedProjectAndChargeAsync(ABrarerixApplication brarerixApplication);
        void UpdateChargeMetaData(IAppDBSettings appSettings, ABrarerixProject currentProject, ABrarerixCharge selectedCharge);
    }
}
