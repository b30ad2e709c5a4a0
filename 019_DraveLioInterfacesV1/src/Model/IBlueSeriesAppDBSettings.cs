/*
 * App settings with one extra call that creates a data repository.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public interface IBlueSeriesAppDBSettings : IAppDBSettings
    {
        void CreateDataRepository();
    }
}
