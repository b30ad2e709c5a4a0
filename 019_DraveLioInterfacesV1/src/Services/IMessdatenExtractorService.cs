using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Reads charge configuration from JSON files of a project.
    /// </summary>
    public interface IMessdatenExtractorService
    {
        /// <summary>
        /// Export project to json file
        /// </summary>
        /// <param name="project"></param>
        /// <param name="jsonConfigFileNameAbsolut"></param>
        /// <returns></returns>
        Task<IBrarerixCharge> ExtractChargeJsonConfigContentAsync(IBrarerixProject project, string jsonConfigFileNameAbsolut);

        /// <summary>
        /// Returns only the parsed configuration and builds no charge.
        /// </summary>
        AJsonChargeConfig ExtractJsonConfigData(IBrarerixProject brarerixProject, string configFileName);
    }
}
