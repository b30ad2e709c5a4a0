/*
 * Shows the change log view asynchronously and returns a bool result.
 */
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IDisplayChangeLogsService
    {
        Task<bool> DoExecuteOnDisplayChangesLogViewAsync();
    }
}
