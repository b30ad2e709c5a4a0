/*
 * Drives the measurement data display. It closes tabs, handles tree-view selection with an untyped
 * parameter, loads a charge's data asynchronously and opens two views.
 */
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IAppMeasurementDataDisplayService
    {
        void CloseAllTabItems();

        Task DoExecutedOnTreeViewSelectionChanged(object objCmdParameter);

        Task LoadChargeMessdatenAsync(IBrarerixCharge charge);

        void ShowLogViewerUSBTraffic();

        void ShowSelectedChargeMessdatenDetails();
    }
}
