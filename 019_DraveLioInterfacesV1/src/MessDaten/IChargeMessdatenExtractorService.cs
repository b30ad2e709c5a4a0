using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.MessDaten
{
    /// <summary>
    /// Reads charge configurations and measurement CSV files into projects of the given
    /// application.
    /// </summary>
    public interface IChargeMessdatenExtractorService
    {
        /// <summary>
        /// The charge CSV path must be absolute, as the parameter name requires.
        /// </summary>
        Task ExtractAllMeasurementDataAsSavedInDataTableAsync(IBrarerixApplication brarerixApp, IAppDBSettings dBSettings, string chargeCsvFileNameAbsolut, IBrarerixProject project);

        /// <summary>
        /// This method instanciate new project from conf
        /// if the charge csv file is found, this method instanciate the list of charges metaData
        /// and read also at this stage the charge Guid that are used to populate charges measurement data
        /// Markant for this ExtractAllStandardProjectsChargeConfMetaDataAsync() is that only standard projects will be read
        /// Icons, RxHome, Graph and Log projects will be ignored
        ///
        /// </summary>
        /// <param name="brarerixApp"></param>
        /// <returns></returns>
        Task ExtractAllStandardProjectsChargeConfMetaDataAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// The JSON project type and the project type are both generic, so one method serves each
        /// kind of standard project, read from the given root directory.
        /// </summary>
        Task ExtractAllStandardProjectsMetaDataAsync<JsonProjectType, ProjectType>(IBrarerixApplication brarerixApp, string rootProjectDirectory)
                              where ProjectType : IStandardProject
                              where JsonProjectType : AJSONProject;

        /// <summary>
        /// Read passed charge config path and read the message
        /// associated to it and populate other view and layer that belongs to charge
        /// </summary>
        /// <param name="brarerixApp"></param>
        /// <param name="isShouldCsvData">set to true if CSV data should be read</param>
        /// <param name="chargecsvFileAbsolutName">file name and abolut path</param>
        /// <param name="project">the project to which the charge belongs to</param>
        /// <returns></returns>
        Task ExtractChargeCSvMessdatenAsync(IBrarerixApplication brarerixApp, bool isShouldCsvData, string chargecsvFileAbsolutName, IBrarerixProject project);

        /// <summary>
        /// Graph projects are left out of the standard extraction, so their charge configurations
        /// are read through this method.
        /// </summary>
        Task ExtractGraphProjectsChargeConfMetadataAsync(IBrarerixApplication app);

        /// <summary>
        /// Log projects are likewise left out of the standard extraction and are read through this
        /// method.
        /// </summary>
        Task ExtractLogProjectsChargeConfigMetadataAsync(IBrarerixApplication app);
    }
}
