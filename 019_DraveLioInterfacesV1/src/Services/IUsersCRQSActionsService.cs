using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Records the user's actions (program started, archive opened, firmware updated ...) in the
    /// monthly action files that are uploaded with the logs.
    /// </summary>
    public interface IUsersCRQSActionsService
    {
        List<string> GetAllActionsFiles();

        void LogAction(EActionType actionType, string serialNumber = "", string message = "");

        Task LogActionAsync(EActionType actionType, string serialNumber = "", string message = "");
    }
}
