using System;
using System.Threading.Tasks;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the toolbar under the CH17 project view: import the connected CH17's data
    /// into the workspace, and export the workspace's projects to it.
    /// </summary>
    public class ToolbarFooterViewModel : BindableBase
    {
        public ToolbarFooterViewModel()
        {
            ImportFromDeviceCommand = new BrarerixDelegateCommand(async p => await RunTransferAsync(service => service.ImportDataFromDeviceAsync(AppDataContext.BrarerixApp)), p => CanTransfer());
            ExportToDeviceCommand = new BrarerixDelegateCommand(async p => await RunTransferAsync(service => service.ExportDataToDeviceAsync(AppDataContext.BrarerixApp)), p => CanTransfer());
        }

        public BrarerixDelegateCommand ImportFromDeviceCommand { get; }

        public BrarerixDelegateCommand ExportToDeviceCommand { get; }

        /// <summary>
        /// A transfer needs a workspace and no other import or export running.
        /// </summary>
        private static bool CanTransfer()
        {
            var viewModel = AppDataContext.MainViewModel;
            return viewModel?.BrarerixApp != null && !viewModel.IsImportOrExportTaskStarted;
        }

        private async Task RunTransferAsync(Func<ICommonHydrometteDataUsbTransferService, Task> transfer)
        {
            try
            {
                await transfer(DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>());
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ToolbarFooterViewModel.RunTransferAsync", ex);
            }
            ImportFromDeviceCommand.RaiseCanExecuteChanged();
            ExportToDeviceCommand.RaiseCanExecuteChanged();
        }
    }
}
