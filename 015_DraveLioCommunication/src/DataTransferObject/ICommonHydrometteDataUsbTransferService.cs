using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using System.Threading.Tasks;

namespace DraveLio.Core.Helper.DataTransferObject
{
    /// <summary>
    /// The data transfers between the program and a connected CH17: the device's answer to its
    /// properties request, the import of its data into the workspace and the export of the
    /// workspace's EEPROM projects to it, and the backups an import leaves.
    /// </summary>
    public interface ICommonHydrometteDataUsbTransferService
    {
        Task CleanUpBackupDirectoryAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Takes the device properties reply (3/2) into the device list.
        /// </summary>
        void HandleIncomingDevicePropertiesCommand_3_2(AUsbCommand responseCommand);

        /// <summary>
        /// Imports the connected device's data into the workspace in the background; the task ends
        /// when the import has finished.
        /// </summary>
        Task ImportDataFromDeviceAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Exports the workspace's EEPROM projects to the connected device in the background.
        /// </summary>
        Task ExportDataToDeviceAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Shows the tab with the USB traffic log.
        /// </summary>
        void ShowUsbLogViewerTrafficTabItem();
    }
}
