/*
 * Declares one awaitable command run when new sensor values are added.
 */
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IAddAdditionalSensorValuesService
    {
        Task DoExecuteOnAddNewSensorValues();
    }
}
