using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.MessDaten
{
    /// <summary>
    /// Extraction steps for a specific device; CH17 takes a CH17 application and H42 takes a blue
    /// series application.
    /// </summary>
    public interface IProjectMessdatenExtractor
    {
        /// <summary>
        /// When the flag is true, the additional sensor values are applied to all charges and not
        /// only to the given one.
        /// </summary>
        Task AddChargeMeasurementWithAdditionalSensorValuesAsync(IBrarerixProject project, IBrarerixCharge aBrarerixCharge, bool isAppliedForAllCharges);

        /// <summary>
        /// Synchronous counterpart of the async check below; both take the same application.
        /// </summary>
        void CheckIfLogFileDataReallyExistsAndMarkitAsExists(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Iterate throught the the which should be imported and and copied into main app directory
        /// </summary>
        /// <param name="brarerixApp"></param>
        /// <returns></returns>
        Task CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Copies the contents of the import directory into the main application directory and
        /// reports through the given view model.
        /// </summary>
        Task CopyAllImportDirectoryFolderContentToMainAppDirectory(string sourceDirectory, IDraveLioProViewModel viewmodelIn);

        Task ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(ICH17Application brarerixApp);

        /// <summary>
        /// Reads both the configurations and the CSV data; the two methods below read only one of
        /// the two.
        /// </summary>
        Task ExtractAllH42ChargenConfigAndCsvDatenAsync(IBlueSeriesApplication app);

        Task ExtractAllH42ChargenOnlyConfigsAsync(IBlueSeriesApplication app);

        Task ExtractAllH42OnlyChargeCsvAsync(IBlueSeriesApplication app);

        /// <summary>
        /// This methode extract as the name already says the Csv Charge messdaten that are stored in file
        /// this methode will read Csv file for CH17 or H42 device byloading and does no need to know the device project
        /// This methode does not extract very specialized projects like Icons, RxHome, Graph
        /// </summary>
        /// <param name="brarerixApp"></param>
        /// <returns></returns>
        Task ExtractAllStandardProjectsChargeCsvMessDataAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Load and update the current selected charge project regarding the selected charge guid
        /// </summary>
        /// <param name="brarerixApp"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        Task LoadMeasurementDataAndUpdateChargeAsync(IBrarerixApplication brarerixApp, IBrarerixProject project);

        /// <summary>
        /// Loads the project and charge metadata, not the CSV measurement values.
        /// </summary>
        Task ReadAllBrarerixProjectsAndChargeMetaDataAsync(IBrarerixApplication brarerixApp);
    }
}
