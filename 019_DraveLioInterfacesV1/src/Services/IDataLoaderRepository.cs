/*
 * Loads an application solution and its metadata from a directory, with a flag about raw data, and
 * counts its measurement points.
 */
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IDataLoaderRepository
    {
        Task DeserializeBrarerixAppSolutionAndMetaDataFromDirectoryAsync(IBrarerixApplication brarerixApp, bool canLoadRawData);

        Task ReadCountMeasurementDataPointsAsync(IBrarerixApplication brarerixApp);
    }
}
